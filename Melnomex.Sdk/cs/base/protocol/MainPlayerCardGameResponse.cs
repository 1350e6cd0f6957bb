/*
 * Defines the "getMainPlayerCardGameRes" body. It holds a nickname and picture, XP level and
 * points, level thresholds, games played, largest win, favorite game, friends, and the Uid and
 * Game. ParamString writes all twelve fields in declaration order.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class MainPlayerCardGameResponse : OWBody {
    public const string TYPE = "getMainPlayerCardGameRes";
    public MainPlayerCardGameResponse() : base("getMainPlayerCardGameRes") { }
    public string Nickname { get; set; }
    public string ProfilePicture { get; set; }
    public int? XpLevel { get; set; }
    public int? XpPoints { get; set; }
    public int? PointsCurrentLevel { get; set; }
    public int? PointsNextLevel { get; set; }
    /// <summary>
    /// It shares its first six fields with MainPlayerCardCasinoResponse but has GamesPlayed and
    /// LargestWin in place of coins and rewards.
    /// </summary>
    public int? GamesPlayed { get; set; }
    public int? LargestWin { get; set; }
    public string FavoriteGame { get; set; }
    /// <summary>
    /// Like the other numbers here it is nullable, and prints empty when unset.
    /// </summary>
    public int? Friends { get; set; }
    public string Uid { get; set; }
    public string Game { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Nickname=" + Nickname);
        s.Append(", ProfilePicture=" + ProfilePicture);
        s.Append(", XpLevel=" + XpLevel);
        s.Append(", XpPoints=" + XpPoints);
        s.Append(", PointsCurrentLevel=" + PointsCurrentLevel);
        s.Append(", PointsNextLevel=" + PointsNextLevel);
        s.Append(", GamesPlayed=" + GamesPlayed);
        s.Append(", LargestWin=" + LargestWin);
        s.Append(", FavoriteGame=" + FavoriteGame);
        s.Append(", Friends=" + Friends);
        s.Append(", Uid=" + Uid);
        s.Append(", Game=" + Game);
    }
}
}
