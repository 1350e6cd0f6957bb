/*
 * Defines the "version" object: an int Current and a bool Updateable, which default to 0 and False
 * and print that way when unset.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class OWVersion : OWObject {
    public const string TYPE = "version";
    public OWVersion() : base("version") { }
    public int Current { get; set; }
    public bool Updateable { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Current=" + Current);
        s.Append(", Updateable=" + Updateable);
    }
}
}
