/*
 * Defines the "owslot.initRes" body. It gathers preferences, spin history, active powerups, the
 * Now integer, valid bets, bet and line limits, big-win thresholds and powerup definitions.
 * ParamString writes the list fields through ListToString, and the dictionary and the single
 * objects by plain concatenation, which uses their ToString.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API.OWSlots {
public class OW_InitRes : OWBody {
    public const string TYPE = "owslot.initRes";
    public OW_InitRes() : base("owslot.initRes") { }
    public Dictionary<string, object> Prefs { get; set; }
    public OW_SpinHistory Spinhistory { get; set; }
    public List<Powerup_ActivePowerup> Pups { get; set; }
    /// <summary>
    /// A plain int, so it prints 0 if never set.
    /// </summary>
    public int Now { get; set; }
    /// <summary>
    /// Untyped, so its elements can be any object, unlike the typed MaxBets and MaxLines lists.
    /// </summary>
    public List<object> ValidBets { get; set; }
    public List<SKY_MaxBet> MaxBets { get; set; }
    public List<SKY_MaxLine> MaxLines { get; set; }
    public SKY_BigWinTreshold BigWinTresholds { get; set; }
    public List<Powerup_PowerupDef> PowerupsDefinition { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Prefs=" + Prefs);
        s.Append(", Spinhistory=" + Spinhistory);
        s.Append(", Pups=" + ListToString(Pups));
        s.Append(", Now=" + Now);
        s.Append(", ValidBets=" + ListToString(ValidBets));
        s.Append(", MaxBets=" + ListToString(MaxBets));
        s.Append(", MaxLines=" + ListToString(MaxLines));
        s.Append(", BigWinTresholds=" + BigWinTresholds);
        s.Append(", PowerupsDefinition=" + ListToString(PowerupsDefinition));
    }
}
}
