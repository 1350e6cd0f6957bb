/*
 * A message body of type "gifts.sendGifts" carrying a Type string and a Uids list of object.
 */
namespace Melnomex.Server.API {

    using System;
    using System.Collections.Generic;
    using System.Text;

    public class URel_SendGifts : Melnomex.Server.API.OWBody {
        public const string TYPE = "gifts.sendGifts";

        public URel_SendGifts() : 
                base("gifts.sendGifts") {
        }

        /// <summary>
        /// This Type property is unrelated to the TYPE constant; it is stored and printed exactly
        /// as given.
        /// </summary>
        public string Type {
            get;
            set;
        }

        public List<object> Uids {
            get;
            set;
        }

        /// <summary>
        /// Type is printed first, then Uids through OWObject.ListToString.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Type=" + this.Type);
            s.Append(", Uids=" + OWObject.ListToString(this.Uids));
        }
    }
}
