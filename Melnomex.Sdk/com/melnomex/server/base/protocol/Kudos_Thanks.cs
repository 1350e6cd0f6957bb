/*
 * Defines the "kudos.thanks" message body: a message, game identifiers, a list of user ids and an
 * optional type, printed after the RTPBody base fields.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class Kudos_Thanks : RTPBody {
    public const string TYPE = "kudos.thanks";
    public Kudos_Thanks() : base("kudos.thanks") { }
    public string Message { get; set; }
    public string GameName { get; set; }
    public string GameType { get; set; }
    /// <summary>
    /// Held as List&lt;object&gt;, so the ids carry no element type; the list is passed to
    /// ListToString rather than concatenated directly.
    /// </summary>
    public List<object> Uids { get; set; }
    public int? Type { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Message=" + Message);
        s.Append(", GameName=" + GameName);
        s.Append(", GameType=" + GameType);
        s.Append(", Uids=" + ListToString(Uids));
        s.Append(", Type=" + Type);
    }
}
}
