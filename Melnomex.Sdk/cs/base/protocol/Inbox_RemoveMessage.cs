/*
 * Defines the "inbox.removeMessage" request, which names one message by Mid. Unlike the inbox
 * message types, it derives from OWBody, not Inbox_Message.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_RemoveMessage : OWBody {
    public const string TYPE = "inbox.removeMessage";
    public Inbox_RemoveMessage() : base("inbox.removeMessage") { }
    public string Mid { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Mid=" + Mid);
    }
}
}
