/*
 * A message body of type "gifts.getSentGifts" carrying no data; ParamString adds nothing to the
 * builder.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_GetSentGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.getSentGifts";

        public URel_GetSentGifts() : 
                base("gifts.getSentGifts") {
        }

        public override void ParamString(StringBuilder s) {
        }
    }
}
