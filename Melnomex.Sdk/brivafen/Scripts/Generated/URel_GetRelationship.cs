/*
 * A message body of type "urel.getRelationship" carrying one To string, printed as ", To=value";
 * the plural "urel.getRelationships" body has no fields.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_GetRelationship : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.getRelationship";

        public URel_GetRelationship() : 
                base("urel.getRelationship") {
        }

        public string To {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", To=" + this.To);
        }
    }
}
