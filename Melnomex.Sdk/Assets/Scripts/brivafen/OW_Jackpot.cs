using System.Text;

namespace Melnomex.Server.API.OWSlots
{
	// Slot.Jackpot (class)
	public class OW_Jackpot : OWBody
	{
		// initiator=Server, target=player

		// jackpot contribution
		public const string TYPE = "owslot.jackpot";
		public OW_Jackpot () : base (TYPE) {}

		/// <summary>
		/// A long, unlike the int amounts used in spin winnings.
		/// </summary>
		public long Jackpot { get; set; } // amount player will get, in terms of jackpot's currency – points

		/// <summary>
		/// Nullable, so the field can be absent; null prints as an empty value.
		/// </summary>
		public long? LastWinner { get; set; } // for client's nickname+picture pairing purposes

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Jackpot=" + Jackpot);
            s.Append(", LastWinner=" + LastWinner);
        }
	}
}
