/*
 * A message body of type "gifts.collectedGifts" holding a list of UserGift in Results, printed by
 * ParamString through OWObject.ListToString with no base text ahead of it.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_CollectedGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.collectedGifts";

        public URel_CollectedGifts() : 
                base("gifts.collectedGifts") {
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
