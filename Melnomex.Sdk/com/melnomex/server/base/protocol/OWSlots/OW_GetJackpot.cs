/*
 * Defines the "owslot.getJackpot" request, whose only field is an optional GetLast flag.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API.OWSlots {
public class OW_GetJackpot : OWBody {
    public const string TYPE = "owslot.getJackpot";
    public OW_GetJackpot() : base("owslot.getJackpot") { }
    /// <summary>
    /// Nullable, so it prints ", GetLast=" when left unset, and True or False otherwise.
    /// </summary>
    public bool? GetLast { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", GetLast=" + GetLast);
    }
}
}
