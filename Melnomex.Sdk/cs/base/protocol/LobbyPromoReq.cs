/*
 * Defines the "promos.getLobbyPromo" request, which appends a Type string after the RTPBody base
 * text.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class LobbyPromoReq : RTPBody {
    public const string TYPE = "promos.getLobbyPromo";
    public LobbyPromoReq() : base("promos.getLobbyPromo") { }
    public string Type { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Type=" + Type);
    }
}
}
