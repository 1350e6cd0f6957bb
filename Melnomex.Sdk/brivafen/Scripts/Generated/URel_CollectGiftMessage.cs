/*
 * A message body of type "gift.collect" holding a Uid string and a State string; this class sets
 * no limit on State's values, and both print as ", name=value".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_CollectGiftMessage : Melnomex.Server.API.OWBody {
        public const string TYPE = "gift.collect";

        public URel_CollectGiftMessage() : 
                base("gift.collect") {
        }

        public string Uid {
            get;
            set;
        }

        public string State {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Uid=" + this.Uid);
            s.Append(", State=" + this.State);
        }
    }
}
