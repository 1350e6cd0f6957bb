/*
 * Defines the "getMainPlayerCardCasinoRes" body. It holds a player's nickname and picture, XP
 * level and points, level thresholds, coins, friends count, favorite game, reward figures, and the
 * Uid and Game identifiers. ParamString writes all fourteen fields in declaration order.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class MainPlayerCardCasinoResponse : OWBody {
    public const string TYPE = "getMainPlayerCardCasinoRes";
    public MainPlayerCardCasinoResponse() : base("getMainPlayerCardCasinoRes") { }
    public string Nickname { get; set; }
    public string ProfilePicture { get; set; }
    /// <summary>
    /// Every number in this class is nullable, so one left unset prints empty, for example ",
    /// Coins=".
    /// </summary>
    public int? XpLevel { get; set; }
    public int? XpPoints { get; set; }
    /// <summary>
    /// PointsCurrentLevel and PointsNextLevel are separate values; nothing here derives either one
    /// from XpPoints.
    /// </summary>
    public int? PointsCurrentLevel { get; set; }
    public int? PointsNextLevel { get; set; }
    public int? Coins { get; set; }
    public int? Friends { get; set; }
    public string FavoriteGame { get; set; }
    public int? RewardsPoints { get; set; }
    public int? RewardsRedeemed { get; set; }
    /// <summary>
    /// A string, unlike the two numeric reward fields before it.
    /// </summary>
    public string RewardsNext { get; set; }
    public string Uid { get; set; }
    public string Game { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Nickname=" + Nickname);
        s.Append(", ProfilePicture=" + ProfilePicture);
        s.Append(", XpLevel=" + XpLevel);
        s.Append(", XpPoints=" + XpPoints);
        s.Append(", PointsCurrentLevel=" + PointsCurrentLevel);
        s.Append(", PointsNextLevel=" + PointsNextLevel);
        s.Append(", Coins=" + Coins);
        s.Append(", Friends=" + Friends);
        s.Append(", FavoriteGame=" + FavoriteGame);
        s.Append(", RewardsPoints=" + RewardsPoints);
        s.Append(", RewardsRedeemed=" + RewardsRedeemed);
        s.Append(", RewardsNext=" + RewardsNext);
        s.Append(", Uid=" + Uid);
        s.Append(", Game=" + Game);
    }
}
}
