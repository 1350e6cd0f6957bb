/*
 * A message body of type "gifts.sentGifts" holding a UserGift list, laid out like URel_GiftsSent
 * but with a different type string; ParamString prints the list through OWObject.ListToString.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_SentGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.sentGifts";

        public URel_SentGifts() : 
                base("gifts.sentGifts") {
        }

        public List<UserGift> Results {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Results=" + OWObject.ListToString(this.Results));
        }
    }
}
