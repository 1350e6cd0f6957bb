/*
 * Defines the "hdr" object, whose Props dictionary is printed through DictionaryToString.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class OWHeader : OWObject {
    public const string TYPE = "hdr";
    /// <summary>
    /// A public field, not a property, created empty with each header, so Props is non-null unless
    /// some code reassigns it.
    /// </summary>
    public Dictionary<string, object> Props = new Dictionary<string, object>();
    public OWHeader() : base("hdr") { }
    public override void ParamString(StringBuilder s) {
        s.Append(", Props=" + DictionaryToString(Props));
    }
}
}
