using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.PayoutInfo?
	public class OW_TournamentPayoutInfoRequest : OWBody
	{
		/// <summary>
		/// Answered by OW_TournamentPayoutInfoResponse, whose TYPE is this one without the '?'.
		/// </summary>
		public const string TYPE = "tournament.payoutInfo?";
		public OW_TournamentPayoutInfoRequest() : base(TYPE) { }
		// Direction: C->S

		// Requests payout information for a specific player and N other players in the tournament. The list of other players is centered on the requested player.

		// User ID of player to request payout information about
		public string Uid { get; set; }

		// Number of other players to request information about
		public int N { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            // Example: N = 4 asks for four other players centered on Uid.
            s.Append(", N=" + N);
        }
	}
}
