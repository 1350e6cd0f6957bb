using System;
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API.OWSlots
{
	// Slot.Spin (class)
	public class OW_Spin : OWBody
	{
		// Error handling:
		// - if machine is invalid OWSession's error object will tell (Err.InvalidData,"spin.smid"), check err.variable
		// - if error is insufficient funds OWSession's error object will tell (Err.InsufficientFunds,"balance")

		// initiator=player, target=Server
		// resolver=Slot.Spinner, responder=Slot.Spinner <- doesn't need to wait for turn
		// ask Server for spin results
		public const string TYPE = "owslot.spin";
		public OW_Spin () : base (TYPE) {}

		/// <summary>
		/// Lines and Betper are ints, so unset values go out as 0.
		/// </summary>
		public int Lines { get; set; } // preferred machine-specific number of paylines
		public int Betper { get; set; }

		/// <summary>
		/// Smid names the machine; an invalid value produces the spin.smid error noted above.
		/// </summary>
		public string Smid { get; set; }

        /// <summary>
        /// Nullable flags can be left out of the request; null prints empty.
        /// </summary>
        public bool? IsFree { get; set; }
        public bool? IsAuto { get; set; }
        /// <summary>
        /// Pups is a List&lt;object&gt; even though each entry is a string.
        /// </summary>
        public List<object> Pups { get; set; } // each [String]
        public bool? Debug { get; set; } // Only meaningful in debug server config
        public List<List<int>> Forced { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Lines=" + Lines);
            s.Append(", Betper=" + Betper);
            s.Append(", Smid=" + Smid);
            s.Append(", IsFree=" + IsFree);
            s.Append(", IsAuto=" + IsAuto);
            s.Append(", Pups=" + ListToString(Pups));
            s.Append(", Debug=" + Debug);
            s.Append(", Forced=" + (Forced != null ? Forced.ToString() : OWBody.TYPE));
        }
	}
}
