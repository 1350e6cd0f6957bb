using System.Text;

namespace Melnomex.Server.API
{
	/// <summary>
	/// Also used inside OW_TournamentPayoutInfoResponse for each player's payout.
	/// </summary>
	public class OW_Payout : OWObject
	{
		// Initiator=Server, Target="whoever", outside of game, local
		// received while still in middle of game, since pusher will issue getBalance
		public const string TYPE = "ow.payout";

		public OW_Payout() : base(TYPE) {}

		public string Uid { get; set; }
		public string Currency { get; set; }
		/// <summary>
		/// Amount is a long, so large balances fit without int overflow.
		/// </summary>
		public long Amount { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Currency=" + Currency);
            s.Append(", Amount=" + Amount);
        }
	}
}
