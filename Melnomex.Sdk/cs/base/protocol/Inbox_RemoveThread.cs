/*
 * Defines the "inbox.removeThread" request, which identifies the thread by a Uid field rather than
 * by a message id.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_RemoveThread : OWBody {
    public const string TYPE = "inbox.removeThread";
    public Inbox_RemoveThread() : base("inbox.removeThread") { }
    public string Uid { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
    }
}
}
