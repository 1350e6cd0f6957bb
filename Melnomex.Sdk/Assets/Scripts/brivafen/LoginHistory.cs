using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
	public class OW_LoginHistory : OWObject
	{
		public const string TYPE = "ow.loginHistory";

		public OW_LoginHistory() : base(TYPE) {}

		/// <summary>
		/// Count, FirstToday and Next are value types, so they print 0 or False when unset; only
		/// Streak can print empty.
		/// </summary>
		public int Count { get; set; } // Number of logins to-date

		public int? Streak { get; set; } // Consecutive logins, the longest possible streak is 7, login on day-8 will have Streak = 1

		public bool FirstToday { get; set; } // Whether or not this is first action this calendar day

		public Dictionary<string, int> Payout { get; set; } // A bundle of payouts today's 1st login would be

		public int Next { get; set; } // Time to next first-of-the-day award

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Count=" + Count);
            s.Append(", Streak=" + Streak);
            s.Append(", FirstToday=" + FirstToday);
            // Payout goes through DictionaryToString so its entries are listed.
            s.Append(", Payout=" + DictionaryToString<string, int>(Payout));
            s.Append(", Next=" + Next);
        }
	}
}
