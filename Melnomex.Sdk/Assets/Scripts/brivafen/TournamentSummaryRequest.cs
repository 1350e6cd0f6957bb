using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.SummaryRequest
	public class OW_TournamentSummaryRequest : OWBody
	{
		public const string TYPE = "tournament.summary?";

		/// <summary>
		/// No fields; OW_TournamentSummaryResponse answers it under the TYPE without '?'.
		/// </summary>
		public OW_TournamentSummaryRequest() : base(TYPE) {}

		// Direction: C->S

		// HTTP wrapper for Leaderboard.Summary

		// N/A
        public override void ParamString(StringBuilder s)
        {
            // N/A
        }
	}
}
