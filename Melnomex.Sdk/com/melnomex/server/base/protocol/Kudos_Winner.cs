/*
 * Defines the "kudos.winner" message body. It bundles game identifiers, an optional win and view
 * time, and a list of Kudos_WinnerPair entries rendered through ListToString.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Kudos_Winner : RTPBody {
    public const string TYPE = "kudos.winner";
    public Kudos_Winner() : base("kudos.winner") { }
    public string GameName { get; set; }
    public string GameType { get; set; }
    /// <summary>
    /// Each entry is a Kudos_WinnerPair holding a user id and a non-nullable integer type.
    /// </summary>
    public List<Kudos_WinnerPair> Kudos { get; set; }
    public int? Win { get; set; }
    public int? ViewTime { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", GameName=" + GameName);
        s.Append(", GameType=" + GameType);
        s.Append(", Kudos=" + ListToString(Kudos));
        s.Append(", Win=" + Win);
        s.Append(", ViewTime=" + ViewTime);
    }
}
}
