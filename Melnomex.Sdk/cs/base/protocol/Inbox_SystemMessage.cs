/*
 * Defines the "inbox.sm" inbox message. Its header, body, image and deep-link strings are appended
 * after the Inbox_Message base text, and a null one prints as an empty value.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_SystemMessage : Inbox_Message {
    public const string TYPE = "inbox.sm";
    public Inbox_SystemMessage() : base("inbox.sm") { }
    public string Header { get; set; }
    public string Body { get; set; }
    public string Image { get; set; }
    public string DeepLink { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Header=" + Header);
        s.Append(", Body=" + Body);
        s.Append(", Image=" + Image);
        s.Append(", DeepLink=" + DeepLink);
    }
}
}
