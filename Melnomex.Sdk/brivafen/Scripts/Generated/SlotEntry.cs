/*
 * A data object tagged "slot.entry" with four strings, Smid, Aid, Aid2 and Group, and a list of
 * Sticker objects; SlotSelectorRes carries a list of these entries.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    public class SlotEntry : Melnomex.Server.API.OWObject {
        public const string TYPE = "slot.entry";

        public SlotEntry() : 
                base("slot.entry") {
        }

        public string Smid {
            get;
            set;
        }

        public string Aid {
            get;
            set;
        }

        public string Aid2 {
            get;
            set;
        }

        public string Group {
            get;
            set;
        }

        /// <summary>
        /// Each Sticker in this list holds a single Aid string of its own.
        /// </summary>
        public List<Sticker> Stickers {
            get;
            set;
        }

        /// <summary>
        /// The list goes through OWObject.ListToString while the strings are concatenated directly,
        /// all in declaration order.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Smid=" + this.Smid);
            s.Append(", Aid=" + this.Aid);
            s.Append(", Aid2=" + this.Aid2);
            s.Append(", Group=" + this.Group);
            s.Append(", Stickers=" + OWObject.ListToString(this.Stickers));
        }
    }
}
