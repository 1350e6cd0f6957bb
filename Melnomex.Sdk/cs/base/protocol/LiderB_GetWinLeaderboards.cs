/*
 * Defines the "leadb.getWinLeaderboards" request: a FriendsOnly flag, an Index and Count, and a
 * Period string, all four written by ParamString.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class LiderB_GetWinLeaderboards : OWBody {
    public const string TYPE = "leadb.getWinLeaderboards";
    public LiderB_GetWinLeaderboards() : base("leadb.getWinLeaderboards") { }
    /// <summary>
    /// None of the three value fields is nullable, so an untouched request prints
    /// FriendsOnly=False, Index=0, Count=0.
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
