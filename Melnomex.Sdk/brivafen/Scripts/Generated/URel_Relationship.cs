/*
 * A message body of type "urel.relationship" holding two UserRelationship objects, From and To;
 * ParamString concatenates each directly, so their text comes from UserRelationship's ToString and
 * is empty when null.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_Relationship : Melnomex.Server.API.OWBody {
        public const string TYPE = "urel.relationship";

        public URel_Relationship() : 
                base("urel.relationship") {
        }

        public UserRelationship From {
            get;
            set;
        }

        public UserRelationship To {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", From=" + this.From);
            s.Append(", To=" + this.To);
        }
    }
}
