/*
 * Defines the "inbox.tp" inbox message: description, currency, amount, place and score, written
 * after the Inbox_Message base text.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Inbox_Tournament : Inbox_Message {
    public const string TYPE = "inbox.tp";
    public Inbox_Tournament() : base("inbox.tp") { }
    public string Desc { get; set; }
    public string Currency { get; set; }
    /// <summary>
    /// Amount is a long while Place and Score are ints. All three are non-nullable and print 0 when
    /// unset.
    /// </summary>
    public long Amount { get; set; }
    public int Place { get; set; }
    public int Score { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Desc=" + Desc);
        s.Append(", Currency=" + Currency);
        s.Append(", Amount=" + Amount);
        s.Append(", Place=" + Place);
        s.Append(", Score=" + Score);
    }
}
}
