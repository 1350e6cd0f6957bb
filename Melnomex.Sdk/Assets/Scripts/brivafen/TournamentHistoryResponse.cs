/*
 * Reply of type "tournament.history" to the "tournament.history?" request, carrying a list of
 * OW_TournamentHistoryEntry objects. ParamString formats the list with the inherited ListToString
 * helper.
 */
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
	// Tournament.History
	public class OW_TournamentHistoryResponse : OWBody
	{
		public const string TYPE = "tournament.history";
		public OW_TournamentHistoryResponse() : base(TYPE) { }

		public List<OW_TournamentHistoryEntry> History { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", History=" + ListToString<OW_TournamentHistoryEntry>(History));
        }
	}
}
