/*
 * Defines the "inbox.pm" inbox message with the string fields M, Cp and St, written after the
 * Inbox_Message base fields.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_PrivateMessage : Inbox_Message {
    public const string TYPE = "inbox.pm";
    public Inbox_PrivateMessage() : base("inbox.pm") { }
    public string M { get; set; }
    public string Cp { get; set; }
    public string St { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", M=" + M);
        s.Append(", Cp=" + Cp);
        s.Append(", St=" + St);
    }
}
}
