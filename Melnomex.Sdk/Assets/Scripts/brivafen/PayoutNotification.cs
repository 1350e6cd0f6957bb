/*
 * Server-to-client notice of type "tournament.payout" that reports a player's tournament result.
 * It holds the display text, the prize currency and long Amount, the final Place and Score, and
 * the tournament Id. ParamString appends these six fields in declaration order.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.PayoutNotification
	public class OW_PayoutNotification : OWBody
	{
		public const string TYPE = "tournament.payout";

		public OW_PayoutNotification() : base(TYPE) {}

		// Direction: S->C

		// Ex: "Congrats! You placed 14th, earning 2,000 coins."
		public string Desc { get; set; }
		public string Currency { get; set; }
		/// <summary>
		/// Amount is a long here, while OW_TournamentPlayerResult.Amount is a nullable int.
		/// </summary>
		public long Amount { get; set; }
		public int Place { get; set; }
		public int Score { get; set; }
		public string Id { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Desc=" + Desc);
            s.Append(", Currency=" + Currency);
            s.Append(", Amount=" + Amount);
            s.Append(", Place=" + Place);
            s.Append(", Score=" + Score);
            s.Append(", Id=" + Id);
        }
	}
}
