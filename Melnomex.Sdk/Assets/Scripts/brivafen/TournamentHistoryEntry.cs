/*
 * Records one past tournament for a player, of type "tournament.historyEntry": a user id, a
 * description, a long Time and an OW_TournamentPlayerResult. OW_TournamentHistoryResponse returns
 * a list of these entries.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// TournamentHistoryEntry
	public class OW_TournamentHistoryEntry : OWObject
	{
		public const string TYPE = "tournament.historyEntry";
		public OW_TournamentHistoryEntry() : base(TYPE) { }

		public string Uid { get; set; }

		public string Desc { get; set; }

		public long Time { get; set; }

		public OW_TournamentPlayerResult Result { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Desc=" + Desc);
            s.Append(", Time=" + Time);
            s.Append(", Result=" + Result);
        }
	}
}
