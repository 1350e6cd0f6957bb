/*
 * Defines the "$oid" object, which wraps a single Oid string that ParamString writes.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class OID : OWObject {
    public const string TYPE = "$oid";
    public OID() : base("$oid") { }
    public string Oid { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Oid=" + Oid);
    }
}
}
