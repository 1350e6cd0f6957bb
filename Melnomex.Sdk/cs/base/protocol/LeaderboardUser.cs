/*
 * Defines the "leaderboardUser" object, one leaderboard row: nickname, user id, and nullable long
 * totals for Win, WinNet and Balance.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class LeaderboardUser : OWObject {
    public const string TYPE = "leaderboardUser";
    public LeaderboardUser() : base("leaderboardUser") { }
    public string Nickname { get; set; }
    public string Uid { get; set; }
    /// <summary>
    /// Nullable longs let a row leave out a total; one left out prints as an empty value, for
    /// example ", Win=".
    /// </summary>
    public long? Win { get; set; }
    public long? WinNet { get; set; }
    public long? Balance { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Nickname=" + Nickname);
        s.Append(", Uid=" + Uid);
        s.Append(", Win=" + Win);
        s.Append(", WinNet=" + WinNet);
        s.Append(", Balance=" + Balance);
    }
}
}
