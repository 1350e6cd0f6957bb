/*
 * A message body whose type string is "gift.received", holding one UserGift in Gift; ParamString
 * prints it through the gift's ToString, or as empty text when null.
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class URel_SendGiftMessage : Melnomex.Server.API.OWBody {
        public const string TYPE = "gift.received";

        public URel_SendGiftMessage() : 
                base("gift.received") {
        }

        public UserGift Gift {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Gift=" + this.Gift);
        }
    }
}
