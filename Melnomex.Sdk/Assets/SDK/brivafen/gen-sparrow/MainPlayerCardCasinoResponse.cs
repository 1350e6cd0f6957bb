using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.API
{
	/// <summary>
	/// Only Nickname is required. The nullable ints and the other strings may be null, and each
	/// null one is omitted when encoding.
	/// </summary>
	public class MainPlayerCardCasinoResponse : RTPBody 
	{
		public string Nickname { get; set; }
		public string ProfilePicture { get; set; }
		public int? XpLevel { get; set; }
		public int? XpPoints { get; set; }
		public int? PointsCurrentLevel { get; set; }
		public int? PointsNextLevel { get; set; }
		public int? Coins { get; set; }
		public int? Friends { get; set; }
		public string FavoriteGame { get; set; }
		public int? RewardsPoints { get; set; }
		public int? RewardsRedeemed { get; set; }
		public string RewardsNext { get; set; }
		public string Uid { get; set; }
		public string Game { get; set; }

		/// <summary>
		/// Access source JSON object used to construct this object
		/// </summary>
		public JsonObject Json { get; set; }
	}
}
