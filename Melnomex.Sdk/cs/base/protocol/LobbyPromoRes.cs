/*
 * Defines the "promos.lobbyPromo" body, with Type, Link and Aid strings written after the RTPBody
 * base fields. Its type string lacks the "get" of the request's.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class LobbyPromoRes : RTPBody {
    public const string TYPE = "promos.lobbyPromo";
    public LobbyPromoRes() : base("promos.lobbyPromo") { }
    public string Type { get; set; }
    public string Link { get; set; }
    public string Aid { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Type=" + Type);
        s.Append(", Link=" + Link);
        s.Append(", Aid=" + Aid);
    }
}
}
