/*
 * A message body of type "gifts.collectGifts" carrying Uids as a list of object, so any element
 * type is accepted; ParamString formats it through OWObject.ListToString.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class URel_CollectGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.collectGifts";

        public URel_CollectGifts() : 
                base("gifts.collectGifts") {
        }

        public List<object> Uids {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Uids=" + OWObject.ListToString(this.Uids));
        }
    }
}
