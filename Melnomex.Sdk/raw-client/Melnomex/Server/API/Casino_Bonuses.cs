using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class Casino_Bonuses : OWBody
    {
        /// <summary>
        /// Carries the same four bonus fields, with the same types, as CasinoInitRes; keep the two
        /// in step when a field changes.
        /// </summary>
        public const string TYPE = "casino.bonuses";
    
        public Casino_Bonuses (): base(TYPE)
        {
        }
    
        public OW_LoginHistory Login { get; set; }
        public OW_SpinWheelBonusGame SpinWheelBonus { get; set; }
        public OW_TimedFixedBonusGame TimedFixedBonus { get; set; }
        public Dictionary<String,int> FriendsBonus {get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Login=" + Login);
            s.Append(", SpinWheelBonus=" + SpinWheelBonus);
            s.Append(", TimedFixedBonus=" + TimedFixedBonus);
            s.Append(", FriendsBonus=" + DictionaryToString<String, int>(FriendsBonus));
        }
    }
}
