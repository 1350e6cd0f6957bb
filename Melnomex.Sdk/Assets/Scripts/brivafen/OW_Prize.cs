/*
 * Tournament prize of type "ow.prize", held by OW_TournamentSummary.Prize: a currency name, a long
 * Amount and an Accrues flag. ParamString appends all three in declaration order.
 */
using System.Text;

namespace Melnomex.Server.API
{
	public class OW_Prize : OWObject
	{
		public const string TYPE = "ow.prize";
		public OW_Prize () : base(TYPE) {}
		public bool Accrues { get; set; } // only applies to tournament points currency
		public string Currency { get; set; }
		public long Amount { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Accrues=" + Accrues);
            s.Append(", Currency=" + Currency);
            s.Append(", Amount=" + Amount);
        }
	}
}
