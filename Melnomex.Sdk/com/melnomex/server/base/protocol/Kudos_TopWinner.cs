/*
 * Defines the "kudos.topWinner" message body: game name and type plus an optional win and view
 * time, rendered after the RTPBody base fields.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Kudos_TopWinner : RTPBody {
    public const string TYPE = "kudos.topWinner";
    public Kudos_TopWinner() : base("kudos.topWinner") { }
    public string GameName { get; set; }
    public string GameType { get; set; }
    public int? Win { get; set; }
    public int? ViewTime { get; set; }
    public override void ParamString(StringBuilder s) {
        // Calling base first keeps the inherited fields ahead of these in the output.
        base.ParamString(s);
        s.Append(", GameName=" + GameName);
        s.Append(", GameType=" + GameType);
        s.Append(", Win=" + Win);
        s.Append(", ViewTime=" + ViewTime);
    }
}
}
