/*
 * Final standing of one player in a tournament, of type "tournament.playerResult", nested in
 * OW_TournamentHistoryEntry.Result. Amount is nullable, so an unset Amount logs as ", Amount="
 * followed directly by ", Place=", while Place and Score always print a number.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// TournamentPlayerResult (class)
	public class OW_TournamentPlayerResult : OWObject
	{
		public const string TYPE = "tournament.playerResult";

		public OW_TournamentPlayerResult() : base(TYPE) { }

		// final currency
		public string Currency { get; set; }

		// final amount
		public int? Amount { get; set; }

		// final rank
		public int Place { get; set; }

		// final score
		public int Score { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Currency=" + Currency);
            s.Append(", Amount=" + Amount);
            s.Append(", Place=" + Place);
            s.Append(", Score=" + Score);
        }
	}
}
