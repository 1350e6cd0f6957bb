using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.SummariesRequest
	public class OW_TournamentSummariesRequest : OWBody
	{
		public const string TYPE = "tournament.summaries?";

		/// <summary>
		/// Carries no fields; answered by OW_TournamentSummariesResponse, whose TYPE drops the '?'.
		/// </summary>
		public OW_TournamentSummariesRequest() : base(TYPE) {}

		// Direction: C->S

		// Tournament active of future tournaments currently running or running.

		// N/A

        public override void ParamString(StringBuilder s)
        {
            // N/A
        }
	}
}
