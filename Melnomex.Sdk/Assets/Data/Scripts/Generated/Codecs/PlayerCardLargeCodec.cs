using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Runs the PlayerCard codec first, which also covers RTPBody, then handles the fields declared
/// here.
/// </summary>
public class PlayerCardLargeCodec : CodecSupport
{
    public const string COINS = "coins";
    public const string FRIENDS = "friends";
    public const string FAVORITE_GAME = "favoriteGame";
    public const string REWARDS_POINTS = "rewardsPoints";
    public const string REWARDS_REDEEMED = "rewardsRedeemed";
    public const string REWARDS_NEXT = "rewardsNext";
    public const string GAMES_PLAYED = "gamesPlayed";
    public const string LARGEST_WIN = "largestWin";
    public const string WINNINGS = "winnings";
    
    public PlayerCardLargeCodec()
        : base("playerCardLarge", typeof(PlayerCardLarge))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(PlayerCard), obj);

        PlayerCardLarge x = (PlayerCardLarge)obj;
        
        x.Coins = json.getInt(COINS, false);
        x.Friends = json.getInt(FRIENDS, false);
        x.FavoriteGame = json.getString(FAVORITE_GAME, false);
        x.RewardsPoints = json.getInt(REWARDS_POINTS, false);
        x.RewardsRedeemed = json.getInt(REWARDS_REDEEMED, false);
        x.RewardsNext = json.getString(REWARDS_NEXT, false);
        x.GamesPlayed = json.getInt(GAMES_PLAYED, false);
        x.LargestWin = json.getInt(LARGEST_WIN, false);
        // Winnings is the only required field here. A missing or null value throws after the
        // optional fields are already set on x.
        if (json.has(WINNINGS) && json.get(WINNINGS, false) != null) {
            // Nested object decoded by the factory from its own child JSON node.
            x.Winnings = (Sky_Winnings)getFactory().decode(json.getChild(WINNINGS), typeof(Sky_Winnings));
        } else {
            throw new Exception("Missing required field in encoding: PlayerCardLarge.Winnings");
        }

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(PlayerCard), json);

        PlayerCardLarge x = (PlayerCardLarge)obj;

        if (x.Coins != null) {
                json.putInt(COINS, (int)x.Coins);
        }
        if (x.Friends != null) {
                json.putInt(FRIENDS, (int)x.Friends);
        }
        if (x.FavoriteGame != null) {
                json.putString(FAVORITE_GAME, x.FavoriteGame);
        }
        if (x.RewardsPoints != null) {
                json.putInt(REWARDS_POINTS, (int)x.RewardsPoints);
        }
        if (x.RewardsRedeemed != null) {
                json.putInt(REWARDS_REDEEMED, (int)x.RewardsRedeemed);
        }
        if (x.RewardsNext != null) {
                json.putString(REWARDS_NEXT, x.RewardsNext);
        }
        if (x.GamesPlayed != null) {
                json.putInt(GAMES_PLAYED, (int)x.GamesPlayed);
        }
        if (x.LargestWin != null) {
                json.putInt(LARGEST_WIN, (int)x.LargestWin);
        }
        // A null Winnings throws after the PlayerCard fields and the optional fields above are
        // already in json, leaving json partly filled.
        if (x.Winnings != null) {
            json.put(WINNINGS, getFactory().encode(x.Winnings, typeof(Sky_Winnings)));
        }else {
            throw new Exception("Property cannot be non-null: PlayerCardLarge.Winnings");
        }
    }
}
}
