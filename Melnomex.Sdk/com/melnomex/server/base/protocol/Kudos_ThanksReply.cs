/*
 * Defines the "kudos.thanks.reply" message body: a message, sender, optional XP and coin rewards,
 * view time and type, appended after the RTPBody base text.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class Kudos_ThanksReply : RTPBody {
    public const string TYPE = "kudos.thanks.reply";
    public Kudos_ThanksReply() : base("kudos.thanks.reply") { }
    public string Message { get; set; }
    public string From { get; set; }
    /// <summary>
    /// Every numeric field here is nullable, and an unset one prints with nothing after the equals
    /// sign, for example ", XpReward=".
    /// </summary>
    public int? XpReward { get; set; }
    public int? CoinsReward { get; set; }
    public int? ViewTime { get; set; }
    public int? Type { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Message=" + Message);
        s.Append(", From=" + From);
        s.Append(", XpReward=" + XpReward);
        s.Append(", CoinsReward=" + CoinsReward);
        s.Append(", ViewTime=" + ViewTime);
        s.Append(", Type=" + Type);
    }
}
}
