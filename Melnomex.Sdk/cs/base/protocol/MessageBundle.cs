/*
 * Defines the "mb.data" body, which carries one string-keyed Data dictionary of untyped values,
 * appended by plain concatenation.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class MessageBundle : OWBody {
    public const string TYPE = "mb.data";
    public MessageBundle() : base("mb.data") { }
    public Dictionary<string, object> Data { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Data=" + Data);
    }
}
}
