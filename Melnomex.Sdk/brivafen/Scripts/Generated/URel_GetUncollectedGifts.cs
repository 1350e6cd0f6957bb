/*
 * A message body of type "gifts.getUncollectedGifts" with no properties, whose ParamString writes
 * nothing and does not call the base.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_GetUncollectedGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.getUncollectedGifts";

        public URel_GetUncollectedGifts() : 
                base("gifts.getUncollectedGifts") {
        }

        public override void ParamString(StringBuilder s) {
        }
    }
}
