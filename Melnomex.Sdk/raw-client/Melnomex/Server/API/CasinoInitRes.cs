using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class CasinoInitRes : OWBody
    {
        public const string TYPE = "casino.initRes";
    
        /// <summary>
        /// No defaults are set, so every collection and object here is null until filled.
        /// </summary>
        public CasinoInitRes (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Values are long, matching the long amounts in BalanceUpdate.
        /// </summary>
        public Dictionary<String,long> Balances { get; set; }
        public List<object> Blocked { get; set; }
        public Dictionary<String,Object> Prefs { get; set; }
        public Dictionary<String,Object> Config { get; set; }
    
        /// <summary>
        /// Version here is an OWVersion, while CasinoInit carries Version as a plain int.
        /// </summary>
        public OWVersion Version { get; set; }
        public OW_LoginHistory Login { get; set; }
        public OW_SpinWheelBonusGame SpinWheelBonus { get; set; }
        public OW_TimedFixedBonusGame TimedFixedBonus { get; set; }
        /// <summary>
        /// The four bonus fields from Login to FriendsBonus have the same names and types as in
        /// Casino_Bonuses.
        /// </summary>
        public Dictionary<String,int> FriendsBonus {get; set; }
    
        public string Alert { get; set; }
        public string Aburl { get; set; }
        public Dictionary<String,int> Abmap { get; set; }
        public List<object> ValidBets { get; set; }
        public List<SKY_MaxBet> MaxBets { get; set; }
        public List<SKY_MaxLine> MaxLines { get; set; }
        public SKY_BigWinTreshold BigWinTresholds { get; set; }
        public List<Powerup_PowerupDef> PowerupsDefinition { get; set; }
        public Dictionary<String,int> UserPins { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            // The explicit type arguments must match each dictionary's declared key and value
            // types.
            s.Append(", Balances=" + DictionaryToString<String, long>(Balances));
            s.Append(", Blocked=" + ListToString(Blocked));
            s.Append(", Prefs=" + Prefs);
            s.Append(", Config=" + Config);
            s.Append(", Version=" + Version);
            s.Append(", Login=" + Login);
            s.Append(", SpinWheelBonus=" + SpinWheelBonus);
            s.Append(", TimedFixedBonus=" + TimedFixedBonus);
            s.Append(", FriendsBonus=" + DictionaryToString<String, int>(FriendsBonus));
            s.Append(", Alert=" + Alert);
            s.Append(", Aburl=" + Aburl);
            s.Append(", Abmap=" + DictionaryToString<String, int>(Abmap));
            s.Append(", ValidBets=" + ListToString(ValidBets));
            s.Append(", MaxBets=" + ListToString(MaxBets));
            s.Append(", MaxLines=" + ListToString(MaxLines));
            s.Append(", BigWinTresholds=" + BigWinTresholds);
            s.Append(", PowerupsDefinition=" + ListToString(PowerupsDefinition));
            s.Append(", UserPins=" + DictionaryToString<String, int>(UserPins));

        }
    }
}
