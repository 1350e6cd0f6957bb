/*
 * A message body of type "gifts.giftsCollected" that extends User_BalanceUpdatedBase with a list
 * of UserGift in Results.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_GiftsCollected : Melnomex.Server.API.User_BalanceUpdatedBase {
        public const string TYPE = "gifts.giftsCollected";

        public URel_GiftsCollected() : 
                base("gifts.giftsCollected") {
        }

        public List<UserGift> Results {
            get;
            set;
        }

        /// <summary>
        /// The base fields come first, then the list formatted through OWObject.ListToString.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Results=" + OWObject.ListToString(this.Results));
        }
    }
}
