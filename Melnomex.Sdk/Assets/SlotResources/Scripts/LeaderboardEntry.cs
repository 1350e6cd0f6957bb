using System;
using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.LeaderboardEntry (class)
	public class OW_LeaderboardEntry : OWObject
	{
		public const string TYPE = "ow.leaderboardEntry";
		public OW_LeaderboardEntry() : base(TYPE) { }

		public string Uid { get; set; }

		/// <summary>
		/// Each comment below sits after the property it describes.
		/// </summary>
		public int Score { get; set; }
        // Player's cumulative score

		public int Index { get; set; }
        // Player's normalized index position on the leaderboard

		public int Ordinal { get; set; }
        // Player's index position without field offset

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Score=" + Score);
            // Index and Ordinal can differ by the field offset, so do not use one in place of the
            // other.
            s.Append(", Index=" + Index);
            s.Append(", Ordinal=" + Ordinal);
        }
	}
}
