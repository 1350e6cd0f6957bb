/*
 * Defines the "inbox.wm" inbox message, which adds the string fields B and Acct after the
 * Inbox_Message base text.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_Welcome : Inbox_Message {
    public const string TYPE = "inbox.wm";
    public Inbox_Welcome() : base("inbox.wm") { }
    public string B { get; set; }
    public string Acct { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", B=" + B);
        s.Append(", Acct=" + Acct);
    }
}
}
