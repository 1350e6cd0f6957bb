/*
 * A message body of type "urel.getRelationships" with no properties; its ParamString is empty and
 * leaves the builder unchanged.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_GetRelationships : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.getRelationships";

        public URel_GetRelationships() : 
                base("urel.getRelationships") {
        }

        public override void ParamString(StringBuilder s) {
        }
    }
}
