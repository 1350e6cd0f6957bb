/*
 * A message body of type "gifts.getCollectedGifts" with no fields of its own, so ParamString
 * appends nothing to the builder.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_GetCollectedGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.getCollectedGifts";

        public URel_GetCollectedGifts() : 
                base("gifts.getCollectedGifts") {
        }

        public override void ParamString(StringBuilder s) {
        }
    }
}
