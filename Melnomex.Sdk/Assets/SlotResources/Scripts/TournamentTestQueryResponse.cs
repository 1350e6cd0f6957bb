/*
 * Reply of type "tournament.test" carrying one Test flag, which ParamString appends as ",
 * Test=True" or ", Test=False".
 */
using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.TestResponse (class)
	public class OW_TournamentTestQueryResponse : OWBody
	{
		public const string TYPE = "tournament.test";
		public OW_TournamentTestQueryResponse() : base(TYPE) { }

        public bool Test { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Test=" + Test);
        }
	}
}
