using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
	// Tournament.View?
	public class OW_TournamentViewRequest : OWBody
	{
		public const string TYPE = "tournament.view?";
		/// <summary>
		/// Set either Uid or Rank to pick the center. Per the note on N, N = 5 yields 1 + 5*2 = 11
		/// entries.
		/// </summary>
		public OW_TournamentViewRequest() : base(TYPE) { }

		// The Id of the player to center the view on.
		public string Uid { get; set; }

		// The rank of the player to center the view on, can be used in place of Uid.
		public int? Rank { get; set; }


		// The number of player on either side of the player to request scores for vebatim centerUserId.length + aroundCenter*2.
		public int N { get; set; }

		// A boolean indicating whether the request should be centered on the user_id or provide the leaders a the top. if this is true then the response is guaranteed to include the payout value, regardless or position.
		public bool? Centered { get; set; }

		// A list of id for player to highlight in results <- no longer used
		public List<object> Friends { get; set; }
        
        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Rank=" + Rank);
            s.Append(", N=" + N);
            // Centered and Rank are nullable, so both can be left out; null prints empty.
            s.Append(", Centered=" + Centered);
            s.Append(", Friends=" + ListToString(Friends));
        }
	}
}
