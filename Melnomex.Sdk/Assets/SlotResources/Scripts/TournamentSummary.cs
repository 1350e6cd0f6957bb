using System;
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
	// Tournament.Summary.cs
	public class OW_TournamentSummary : OWObject
	{
		// Direction: S->C (except TOURNAMENT_SUMMARY which is server-only)

		public const string TYPE = "ow.tournamentSummary";

		/// <summary>
		/// Sent inside both OW_TournamentSummaryResponse and OW_TournamentSummariesResponse.
		/// </summary>
		public OW_TournamentSummary() : base(TYPE) {}

		// Tournament ID, passed to Leaderboard.View endpoint
		public string Id { get; set; }

		// Description to show to users
		public string Desc { get; set; }

		public bool Test { get; set; } // non-production tournament

		// Time elapsed (seconds)
		public long TimeElapsed { get; set; }

		// Time remaining (seconds)
		public long TimeRemaining { get; set; }

		// Number of players in the tournament
		public int Users { get; set; }

		// List of games
		public List<object> Games { get; set; }

		// Tournament prize
		public OW_Prize Prize { get; set; }

		// maximum number of leaders rendered by the client
		public int MaxDisplay { get; set; }

		// Client display priority
		public int DisplayPriority { get; set; }

		/// <summary>
		/// Type is a data field of the summary, unrelated to the TYPE message constant.
		/// </summary>
		public string Type { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Desc=" + Desc);
            s.Append(", Test=" + Test);
            // Both times are in seconds: TimeElapsed 600 with TimeRemaining 3000 is 3600 seconds,
            // one hour, from start to end.
            s.Append(", TimeElapsed=" + TimeElapsed);
            s.Append(", TimeRemaining=" + TimeRemaining);
            s.Append(", Users=" + Users);
            s.Append(", Games=" + ListToString(Games));
            // Prize is appended through its own ToString, not field by field here.
            s.Append(", Prize=" + Prize);
            s.Append(", MaxDisplay=" + MaxDisplay);
            s.Append(", DisplayPriority=" + DisplayPriority);
            s.Append(", Type=" + Type);
        }
	}
}
