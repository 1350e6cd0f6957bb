using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.SummaryResponse
	public class OW_TournamentSummaryResponse : OWBody
	{
		public const string TYPE = "tournament.summary";

		/// <summary>
		/// Holds one summary, while OW_TournamentSummariesResponse holds a list; its TYPE matches
		/// OW_TournamentSummaryRequest minus the '?'.
		/// </summary>
		public OW_TournamentSummaryResponse() : base(TYPE) {}

		// Direction: S->C

		// Response to OW_TournamentViewRequest message. Contains a list of Leaderboard.Summary.

		public OW_TournamentSummary Summary { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Summary=" + Summary);
        }
	}
}
