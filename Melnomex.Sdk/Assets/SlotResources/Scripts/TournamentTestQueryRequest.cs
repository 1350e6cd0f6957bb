/*
 * Field-less client request of type "tournament.test?" whose ParamString appends nothing. The
 * matching "tournament.test" reply is OW_TournamentTestQueryResponse.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.TestQuery? (class)
	public class OW_TournamentTestQueryRequest : OWBody
	{
		public const string TYPE = "tournament.test?";
		public OW_TournamentTestQueryRequest() : base(TYPE) { }

	    // N/A

        public override void ParamString(StringBuilder s)
        {
            // no-op
        }
	}
}
