/*
 * Defines the "library.map" object, which has no fields, plus a static Bitmap string that
 * ParamString never prints.
 */
using System.Text;

namespace Melnomex.Server.API {
public class LibraryMap : OWObject {
    /// <summary>
    /// Static and not readonly, so every instance shares it and any code can reassign it.
    /// </summary>
    public static string Bitmap = "YOUR_LIBRARY_MAP_KEY";
    public const string TYPE = "library.map";
    public LibraryMap() : base("library.map") { }
    public override void ParamString(StringBuilder s) {
    }
}
}
