/*
 * A message body of type "gifts.giftsSent" holding a UserGift list in Results; it derives directly
 * from OWBody, so ParamString prints only that list, through OWObject.ListToString.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_GiftsSent : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.giftsSent";

        public URel_GiftsSent() : 
                base("gifts.giftsSent") {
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
