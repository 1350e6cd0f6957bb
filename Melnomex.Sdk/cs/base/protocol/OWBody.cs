/*
 * Abstract base for the message bodies. Each subclass passes its type string up to OWObject and
 * declares its own TYPE, which hides this one.
 */
using System.Text;

namespace Melnomex.Server.API {
public abstract class OWBody : OWObject {
    public const string TYPE = "null";
    public OWBody(string _t) : base(_t) { }
    public override void ParamString(StringBuilder s) {
    }
}
}
