/*
 * Defines the "kudos.request" message body, whose ParamString appends seven fields after those
 * written by the RTPBody base.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Kudos_Request : RTPBody {
    public const string TYPE = "kudos.request";
    public Kudos_Request() : base("kudos.request") { }
    public string Uid { get; set; }
    public int? Win { get; set; }
    public int? XpReward { get; set; }
    public int? CoinsReward { get; set; }
    public string GameName { get; set; }
    public string GameType { get; set; }
    /// <summary>
    /// ViewTime is the only number here that is not nullable, so it always prints a value, 0 when
    /// never set. An unset Win or reward prints as an empty value, such as ", Win=".
    /// </summary>
    public int ViewTime { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Uid=" + Uid);
        s.Append(", Win=" + Win);
        s.Append(", XpReward=" + XpReward);
        s.Append(", CoinsReward=" + CoinsReward);
        s.Append(", GameName=" + GameName);
        s.Append(", GameType=" + GameType);
        s.Append(", ViewTime=" + ViewTime);
    }
}
}
