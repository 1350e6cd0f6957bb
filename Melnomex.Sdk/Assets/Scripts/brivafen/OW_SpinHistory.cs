using System.Text;
using System.Collections.Generic;
using Melnomex.Server.API;

namespace Melnomex.Server.API.OWSlots
{
	// Slot.History (class)
	public class OW_SpinHistory : OWObject
	{
		/// <summary>
		/// Uses the ow. prefix, not owslot., even though the class lives in OWSlots.
		/// </summary>
		public const string TYPE = "ow.spinhistory";

		public OW_SpinHistory () : base (TYPE) {}

		/// <summary>
		/// All scalar fields are non-nullable, so zero or false cannot be told apart from absent.
		/// </summary>
		public bool J { get; set; } // telegraph if player is going for progressive jackpot (OW_Jackpot) next

		public int W { get; set; } // sum of winnings is this spin is a group

		public int S { get; set; } // separator, counts number of spins fitting into this one object

		public int L { get; set; } // lower bound timestamp this object starts at

		public int Ci { get; set; } // credits into

		public int Co { get; set; } // credits out of

		public Dictionary<string,OW_FreeSpins> Fs { get; set; } // f: { Smid: [first,amount,adjust,extra] }; hopefully very rare: usually user has at most one active set of free spins

        public override void ParamString(StringBuilder s)
        {
            s.Append(", J=" + J);
            s.Append(", W=" + W);
            s.Append(", S=" + S);
            s.Append(", L=" + L);
            s.Append(", Ci=" + Ci);
            s.Append(", Co=" + Co);
            // Fs is listed entry by entry through DictionaryToString.
            s.Append(", Fs=" + DictionaryToString<string, OW_FreeSpins>(Fs));
        }
	}
}
