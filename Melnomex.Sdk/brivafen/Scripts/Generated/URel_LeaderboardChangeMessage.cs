/*
 * A message body of type "leaderboard.change" holding a LeaderboardUser and a nullable rank.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class URel_LeaderboardChangeMessage : Melnomex.Server.API.OWBody {
        public const string TYPE = "leaderboard.change";

        public URel_LeaderboardChangeMessage() : 
                base("leaderboard.change") {
        }

        public LeaderboardUser CurrentUser {
            get;
            set;
        }

        public Nullable<int> CurrentUserRank {
            get;
            set;
        }

        /// <summary>
        /// CurrentUser is concatenated directly, so its text is whatever LeaderboardUser's ToString
        /// returns, or empty when null; a null rank also prints as empty text.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", CurrentUser=" + this.CurrentUser);
            s.Append(", CurrentUserRank=" + this.CurrentUserRank);
        }
    }
}
