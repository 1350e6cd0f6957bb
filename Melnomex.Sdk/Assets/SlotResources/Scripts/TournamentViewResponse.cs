/*
 * Reply of type "tournament.view" to OW_TournamentViewRequest that holds the returned leaderboard
 * rows as OW_LeaderboardEntry objects in Data. ParamString formats the rows with the inherited
 * ListToString helper.
 */
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
	// Tournament.viewResponse
	public class OW_TournamentViewResponse : OWBody
	{
		// Derived from original LeaderboardView.Response, obsolete
		// Response to viewRequest message.

		public const string TYPE = "tournament.view";
		public OW_TournamentViewResponse() : base(TYPE) { }

		public List<OW_LeaderboardEntry> Data { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Data=" + ListToString(Data));
        }
	}
}
