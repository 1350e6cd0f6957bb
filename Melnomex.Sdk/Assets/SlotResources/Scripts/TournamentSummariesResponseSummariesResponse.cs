using System.Text;
using System.Collections.Generic;
namespace Melnomex.Server.API
{
	// Tournament.SummariesResponse
	public class OW_TournamentSummariesResponse : OWBody
	{
		public const string TYPE = "tournament.summaries";

		public OW_TournamentSummariesResponse() : base(TYPE) {}

		// Direction: S->C

		// Response to SummariesRequest message. Contains a list of Leaderboard.Summary.

		public List<OW_TournamentSummary> Summaries { get; set; }

        /// <summary>
        /// Each summary is listed through ListToString; a null list goes to the helper as is.
        /// </summary>
        public override void ParamString(StringBuilder s)
        {
            s.Append(", Summaries=" + ListToString<OW_TournamentSummary>(Summaries));
        }
	}
}
