using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.History?/Tournament.History
	public class OW_TournamentHistory : OWBody
	{
		/// <summary>
		/// Request types end in '?'; the matching response, OW_TournamentHistoryResponse, uses the
		/// same name without it.
		/// </summary>
		public const string TYPE = "tournament.history?";

		public OW_TournamentHistory() : base(TYPE) {}

		// Direction: C->S

		// Retrieves the tournament history of a user for the number of tournaments specified

		// User ID for player to retrieve tournaments for, must be current user at the moment
		public string Uid { get; set; }

		// Maximum number of entries to retrieve
		public int Max { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Max=" + Max);
        }
	}
}
