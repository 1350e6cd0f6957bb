/*
 * Defines "kudos.winnerPair", one user id and integer type, used as an element of
 * Kudos_Winner.Kudos.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class Kudos_WinnerPair : OWObject {
    public const string TYPE = "kudos.winnerPair";
    public Kudos_WinnerPair() : base("kudos.winnerPair") { }
    public string Uid { get; set; }
    public int Type { get; set; }
    /// <summary>
    /// Unlike the RTPBody message bodies, this does not call base.ParamString, so it writes only
    /// these two fields.
    /// </summary>
    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
        s.Append(", Type=" + Type);
    }
}
}
