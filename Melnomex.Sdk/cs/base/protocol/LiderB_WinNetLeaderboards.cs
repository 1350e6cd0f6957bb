/*
 * Defines the "leadb.winNetLeaderboards" body, with the same fields and output order as
 * LiderB_WinLeaderboards: result rows, period, type, count, index, the current user and an
 * optional rank.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class LiderB_WinNetLeaderboards : OWBody {
    public const string TYPE = "leadb.winNetLeaderboards";
    public LiderB_WinNetLeaderboards() : base("leadb.winNetLeaderboards") { }
    public List<LeaderboardUser> Results { get; set; }
    public string Period { get; set; }
    public string Type { get; set; }
    public int Count { get; set; }
    public int Index { get; set; }
    public LeaderboardUser CurrentUser { get; set; }
    /// <summary>
    /// A missing rank prints empty; Count and Index are plain ints and print 0 when unset, so this
    /// output cannot tell an unset field from a zero one.
    /// </summary>
    public int? CurrentUserRank { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Results=" + ListToString(Results));
        s.Append(", Period=" + Period);
        s.Append(", Type=" + Type);
        s.Append(", Count=" + Count);
        s.Append(", Index=" + Index);
        s.Append(", CurrentUser=" + CurrentUser);
        s.Append(", CurrentUserRank=" + CurrentUserRank);
    }
}
}
