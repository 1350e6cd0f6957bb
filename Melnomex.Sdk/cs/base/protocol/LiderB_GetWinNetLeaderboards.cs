/*
 * Defines the "leadb.getWinNetLeaderboards" request. It has the same four fields and output as
 * LiderB_GetWinLeaderboards, but a different type string.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class LiderB_GetWinNetLeaderboards : OWBody {
    public const string TYPE = "leadb.getWinNetLeaderboards";
    public LiderB_GetWinNetLeaderboards() : base("leadb.getWinNetLeaderboards") { }
    /// <summary>
    /// Non-nullable like its counterpart, so unset values print as False and 0.
    /// </summary>
    public bool FriendsOnly { get; set; }
    public int Index { get; set; }
    public int Count { get; set; }
    public string Period { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", FriendsOnly=" + FriendsOnly);
        s.Append(", Index=" + Index);
        s.Append(", Count=" + Count);
        s.Append(", Period=" + Period);
    }
}
}
