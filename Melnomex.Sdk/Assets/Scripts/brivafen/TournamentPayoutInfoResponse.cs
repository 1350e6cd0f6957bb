/*
 * Server reply of type "tournament.payoutInfo" to OW_TournamentPayoutInfoRequest, holding the
 * requested player's OW_Payout plus a list of other players' payouts. UserPayout is appended
 * through its own ToString, TopNPayout through ListToString.
 */
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
	// Tournament.PayoutInfo
	public class OW_TournamentPayoutInfoResponse : OWBody
	{
		public const string TYPE = "tournament.payoutInfo";

		public OW_TournamentPayoutInfoResponse() : base(TYPE) { }

		// Direction: S->C

		// Response to PayoutInfo? message. Contains a list of Leaderboard.Payout.

		public OW_Payout UserPayout { get; set; }

		/// <summary>
		/// The request's N sets how many other players it asks about.
		/// </summary>
		public List<OW_Payout> TopNPayout { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", UserPayout=" + UserPayout);
            s.Append(", TopNPayout=" + ListToString(TopNPayout));
        }
	}
}
