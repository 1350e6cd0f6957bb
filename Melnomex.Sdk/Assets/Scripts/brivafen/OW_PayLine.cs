using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API.OWSlots
{
	// Machine.Payline (class)
	public class OW_PayLine : OWObject
	{
		public const string TYPE = "owslot.payline";
		/// <summary>
		/// The Paylines list on OW_SlotMachine holds these.
		/// </summary>
		public OW_PayLine () : base (TYPE) {}

        public int MinLevel { get; set; } // min level required to use this payline

        /// <summary>
        /// Typed List&lt;object&gt;, so the element shape is not checked here.
        /// </summary>
        public List<object> Payline { get; set; } // npcPayline from which this one was derived

        public override void ParamString(StringBuilder s)
        {
            s.Append(", MinLevel=" + MinLevel);
            s.Append(", Payline=" + ListToString(Payline));
        }
	}
}
