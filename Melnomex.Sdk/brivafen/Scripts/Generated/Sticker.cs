/*
 * A data object tagged "slot.sticker" with a single Aid string; it is the element type of
 * SlotEntry.Stickers, and ParamString writes ", Aid=value".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class Sticker : Melnomex.Server.API.OWObject {
        public const string TYPE = "slot.sticker";

        public Sticker() : 
                base("slot.sticker") {
        }

        public string Aid {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Aid=" + this.Aid);
        }
    }
}
