/*
 * A message body of type "gifts.uncollectedGifts" carrying a Results list of UserGift, which
 * ParamString formats with OWObject.ListToString and appends as ", Results=...".
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_UncollectedGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.uncollectedGifts";

        public URel_UncollectedGifts() : 
                base("gifts.uncollectedGifts") {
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
