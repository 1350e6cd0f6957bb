/*
 * Defines the "inbox.nc" inbox message, which appends Cp and the old and new nicknames after the
 * text written by the Inbox_Message base.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_NicknameChanged : Inbox_Message {
    public const string TYPE = "inbox.nc";
    public Inbox_NicknameChanged() : base("inbox.nc") { }
    public string Cp { get; set; }
    public string Oldnick { get; set; }
    public string Newnick { get; set; }
    public override void ParamString(StringBuilder s) {
        // Calling base first keeps the inherited fields at the front of the output.
        base.ParamString(s);
        s.Append(", Cp=" + Cp);
        s.Append(", Oldnick=" + Oldnick);
        s.Append(", Newnick=" + Newnick);
    }
}
}
