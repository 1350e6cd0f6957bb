using System.Text;

namespace Melnomex.Server.API
{
	// PlayerCard.Large (class)
	// sent to server by Lobby only at the single designated game (point of logout and exit from any game into the lobby);
	// sent to players from the server when they ask for more details about their friends or themselves
	public class PlayerCardLarge : PlayerCard
	{
		/// <summary>
		/// This constant hides PlayerCard.TYPE.
		/// </summary>
		public const string TYPE = "playerCardLarge";
		/// <summary>
		/// Passes the literal rather than TYPE; both read "playerCardLarge", so change them
		/// together.
		/// </summary>
		public PlayerCardLarge () : base ("playerCardLarge") {}

		public int? Coins { get; set; }
        public int? Friends { get; set; }
        public string FavoriteGame { get; set; }
        public int? RewardsPoints { get; set; }
        public int? RewardsRedeemed { get; set; }
        public string RewardsNext { get; set; }
        public int? GamesPlayed { get; set; }
        public int? LargestWin { get; set; }
        /// <summary>
        /// Winnings is appended through its own ToString, not through a list or dictionary helper.
        /// </summary>
        public Sky_Winnings Winnings { get; set; }

        public override void ParamString(StringBuilder s)
        {
            // Shared card fields print first, then the large-card extras.
            base.ParamString(s);
            s.Append(", Coins=" + Coins);
            s.Append(", Friends=" + Friends);
            s.Append(", FavoriteGame=" + FavoriteGame);
            s.Append(", RewardsPoints=" + RewardsPoints);
            s.Append(", RewardsRedeemed=" + RewardsRedeemed);
            s.Append(", RewardsNext=" + RewardsNext);
            s.Append(", GamesPlayed=" + GamesPlayed);
            s.Append(", LargestWin=" + LargestWin);
            s.Append(", Winnings=" + Winnings);
        }
	}
}
