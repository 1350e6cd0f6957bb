using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for MainPlayerCardCasinoResponse. Only Nickname is required; every other field is
	/// optional on read and skipped on write when null.
	/// </summary>
	public class MainPlayerCardCasinoResponseCodec : Melnomex.Server.Util.CodecSupport
	{
		public const string NICKNAME = "nickname";
		public const string PROFILE_PICTURE = "profilePicture";
		public const string XP_LEVEL = "xpLevel";
		public const string XP_POINTS = "xpPoints";
		public const string POINTS_CURRENT_LEVEL = "pointsCurrentLevel";
		public const string POINTS_NEXT_LEVEL = "pointsNextLevel";
		public const string COINS = "coins";
		public const string FRIENDS = "friends";
		public const string FAVORITE_GAME = "favoriteGame";
		public const string REWARDS_POINTS = "rewardsPoints";
		public const string REWARDS_REDEEMED = "rewardsRedeemed";
		public const string REWARDS_NEXT = "rewardsNext";
		public const string UID = "uid";
		public const string GAME = "game";

		public MainPlayerCardCasinoResponseCodec () : base("getMainPlayerCardCasinoRes", typeof(Melnomex.Server.API.MainPlayerCardCasinoResponse)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.MainPlayerCardCasinoResponse target = (Melnomex.Server.API.MainPlayerCardCasinoResponse) obj;
			target.Nickname = json.getString(NICKNAME, true);
			target.ProfilePicture = json.getString(PROFILE_PICTURE, false);
			// The numeric fields are int? and are not cast, so a null from getInt is kept rather
			// than throwing.
			target.XpLevel = json.getInt(XP_LEVEL, false);
			target.XpPoints = json.getInt(XP_POINTS, false);
			target.PointsCurrentLevel = json.getInt(POINTS_CURRENT_LEVEL, false);
			target.PointsNextLevel = json.getInt(POINTS_NEXT_LEVEL, false);
			target.Coins = json.getInt(COINS, false);
			target.Friends = json.getInt(FRIENDS, false);
			target.FavoriteGame = json.getString(FAVORITE_GAME, false);
			target.RewardsPoints = json.getInt(REWARDS_POINTS, false);
			target.RewardsRedeemed = json.getInt(REWARDS_REDEEMED, false);
			target.RewardsNext = json.getString(REWARDS_NEXT, false);
			// Uid and Game are optional in this response, although both are required in the player
			// card requests.
			target.Uid = json.getString(UID, false);
			target.Game = json.getString(GAME, false);
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			Melnomex.Server.API.MainPlayerCardCasinoResponse target = (Melnomex.Server.API.MainPlayerCardCasinoResponse) obj;
			// Nickname is written unconditionally; each later put is guarded, so an unset field
			// produces no key.
			json.putString(NICKNAME, target.Nickname);
			if (target.ProfilePicture != null)
			{
				json.putString(PROFILE_PICTURE, target.ProfilePicture);
			}
			if (target.XpLevel.HasValue) 
			{
				json.putInt(XP_LEVEL, target.XpLevel);
			}
			if (target.XpPoints.HasValue) 
			{
				json.putInt(XP_POINTS, target.XpPoints);
			}
			if (target.PointsCurrentLevel.HasValue) 
			{
				json.putInt(POINTS_CURRENT_LEVEL, target.PointsCurrentLevel);
			}
			if (target.PointsNextLevel.HasValue) 
			{
				json.putInt(POINTS_NEXT_LEVEL, target.PointsNextLevel);
			}
			if (target.Coins.HasValue) 
			{
				json.putInt(COINS, target.Coins);
			}
			if (target.Friends.HasValue) 
			{
				json.putInt(FRIENDS, target.Friends);
			}
			if (target.FavoriteGame != null)
			{
				json.putString(FAVORITE_GAME, target.FavoriteGame);
			}
			if (target.RewardsPoints.HasValue) 
			{
				json.putInt(REWARDS_POINTS, target.RewardsPoints);
			}
			if (target.RewardsRedeemed.HasValue) 
			{
				json.putInt(REWARDS_REDEEMED, target.RewardsRedeemed);
			}
			if (target.RewardsNext != null)
			{
				json.putString(REWARDS_NEXT, target.RewardsNext);
			}
			if (target.Uid != null)
			{
				json.putString(UID, target.Uid);
			}
			if (target.Game != null)
			{
				json.putString(GAME, target.Game);
			}
		}

	}
}
