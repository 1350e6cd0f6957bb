/*
 * Defines the message bodies and data objects of a client–server protocol, each tagged with a
 * fixed type string and able to describe its fields as text. Every class declares a TYPE constant
 * and passes the same literal to its base constructor, so the constant and the tag an instance
 * carries match only while both literals are edited together. ParamString appends one ",
 * Name=value" fragment per field, in the order the Append calls are written, to a StringBuilder
 * the caller supplies. Classes derived from RTPBody call the base version first so ApiVersion
 * leads, while direct OWBody and OWObject subclasses write only their own fields. List and
 * dictionary fields go through OWObject's ListToString and DictionaryToString helpers, and
 * reconnect tokens are masked instead of printed.
 */
using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
/// <summary>
/// Adds no fields of its own and only changes the tag to playerCardSmall; its ParamString defers
/// entirely to PlayerCard, so its text is whatever the parent writes.
/// </summary>
public class PlayerCardSmall : PlayerCard { 
    public const string TYPE = "playerCardSmall";
    public PlayerCardSmall() : base("playerCardSmall") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
/// <summary>
/// Carries a single long, Now. As an RTPBody its text begins with ApiVersion: with ApiVersion unset
/// and Now = 1200, ParamString appends ", ApiVersion=, Now=1200", because a null int? concatenates
/// as nothing.
/// </summary>
public class Pong : RTPBody { 
    public const string TYPE = "rtp.pong";
    public Pong() : base("rtp.pong") {} 

    public long Now { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Now=" + Now);
    }
}
/// <summary>
/// Wraps one Event, which is written through its own string conversion. OWBody's ParamString is not
/// called here, so this method writes only the Event fragment, and a null Event appears as ",
/// Event=".
/// </summary>
public class PostEventRequest : OWBody { 
    public const string TYPE = "postEvent";
    public PostEventRequest() : base("postEvent") {} 

    public Event Event { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Event=" + Event);
    }
}
} // Melnomex.Server.API
namespace Melnomex.Server.API.Powerup { 
/// <summary>
/// Request body holding only a Pid. A null Pid is written as ", Pid=" with nothing after the equals
/// sign.
/// </summary>
public class Powerup_ActivateReq : OWBody { 
    public const string TYPE = "powerup.activateReq";
    public Powerup_ActivateReq() : base("powerup.activateReq") {} 

    public string Pid { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Pid=" + Pid);
    }
}
/// <summary>
/// Pairs one Powerup_ActivePowerup with a long Now. ParamString writes Powerup first and then Now,
/// and it relies on the nested object's own string conversion for the Powerup part.
/// </summary>
public class Powerup_ActivatedRes : OWBody { 
    public const string TYPE = "powerup.activatedRes";
    public Powerup_ActivatedRes() : base("powerup.activatedRes") {} 

    public Powerup_ActivePowerup Powerup { get; set; }

    public long Now { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Powerup=" + Powerup);
        s.Append(", Now=" + Now);
    }
}
} // Melnomex.Server.API.Powerup
namespace Melnomex.Server.API {
/// <summary>
/// A data object rather than a message body, describing one powerup instance by PID, Type and a
/// long Expires. It sits in Melnomex.Server.API, yet the Powerup-namespace messages can name it
/// without a using directive because a nested namespace sees the types of its enclosing one. The
/// identifier is spelled PID here but Pid on Powerup_ActivateReq, so keep each spelling as it
/// stands when mapping between them.
/// </summary>
public class Powerup_ActivePowerup : OWObject { 
    public const string TYPE = "activePowerup";
    public Powerup_ActivePowerup() : base("activePowerup") {} 

    public string PID { get; set; }

    public string Type { get; set; }

    public long Expires { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", PID=" + PID);
        s.Append(", Type=" + Type);
        s.Append(", Expires=" + Expires);
    }
}
} // Melnomex.Server.API
namespace Melnomex.Server.API.Powerup { 
/// <summary>
/// Request with no fields. Its ParamString is empty and does not call OWBody's version, so this
/// method adds nothing to the builder.
/// </summary>
public class Powerup_GetActiveReq : OWBody { 
    public const string TYPE = "powerup.getActiveReq";
    public Powerup_GetActiveReq() : base("powerup.getActiveReq") {} 

    public override void ParamString(StringBuilder s) {
    }
}
/// <summary>
/// Response with a list of active powerups plus Now. The list goes through OWObject.ListToString
/// instead of List's own ToString, which would print only the type name and none of the elements.
/// </summary>
public class Powerup_GetActiveRes : OWBody { 
    public const string TYPE = "powerup.getActiveRes";
    public Powerup_GetActiveRes() : base("powerup.getActiveRes") {} 

    public List<Powerup_ActivePowerup> Powerups { get; set; }

    public long Now { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Powerups=" + OWObject.ListToString<Powerup_ActivePowerup>(Powerups));
        s.Append(", Now=" + Now);
    }
}
/// <summary>
/// Request with no fields, so its ParamString writes nothing, as with Powerup_GetActiveReq.
/// </summary>
public class Powerup_GetPowerupDefReq : OWBody { 
    public const string TYPE = "powerup.getPowerupDefReq";
    public Powerup_GetPowerupDefReq() : base("powerup.getPowerupDefReq") {} 

    public override void ParamString(StringBuilder s) {
    }
}
/// <summary>
/// Response carrying a list of Powerup_PowerupDef entries, written through ListToString with the
/// element type given explicitly.
/// </summary>
public class Powerup_GetPowerupDefRes : OWBody { 
    public const string TYPE = "powerup.getPowerupDefRes";
    public Powerup_GetPowerupDefRes() : base("powerup.getPowerupDefRes") {} 

    public List<Powerup_PowerupDef> Powerups { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Powerups=" + OWObject.ListToString<Powerup_PowerupDef>(Powerups));
    }
}
/// <summary>
/// Pause and Paused, like Resume and Resumed further down, carry nothing beyond the inherited
/// ApiVersion. Only their tag strings tell them apart, so the tag literal is in effect the whole
/// message.
/// </summary>
public class Powerup_Pause : RTPBody { 
    public const string TYPE = "powerup.pause";
    public Powerup_Pause() : base("powerup.pause") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
public class Powerup_Paused : RTPBody { 
    public const string TYPE = "powerup.paused";
    public Powerup_Paused() : base("powerup.paused") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
} // Melnomex.Server.API.Powerup
namespace Melnomex.Server.API {
/// <summary>
/// Maps string keys to int amounts for one PID. The dictionary is formatted by DictionaryToString
/// with string and int type arguments that must match the property's declared type.
/// </summary>
public class Powerup_Payout : OWObject { 
    public const string TYPE = "powerupPayout";
    public Powerup_Payout() : base("powerupPayout") {} 

    public string PID { get; set; }

    public Dictionary<string, int> Payout { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", PID=" + PID);
        s.Append(", Payout=" + OWObject.DictionaryToString<string, int>(Payout));
    }
}
/// <summary>
/// Describes a powerup with a PID, a Type, an int Duration and a Props dictionary. Because the
/// Props values are typed object, this class places no limit on what kinds of values they hold.
/// </summary>
public class Powerup_PowerupDef : OWObject { 
    public const string TYPE = "powerupDef";
    public Powerup_PowerupDef() : base("powerupDef") {} 

    public string PID { get; set; }

    public string Type { get; set; }

    public int Duration { get; set; }

    public Dictionary<string, object> Props { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", PID=" + PID);
        s.Append(", Type=" + Type);
        s.Append(", Duration=" + Duration);
        s.Append(", Props=" + Props);
    }
}
} // Melnomex.Server.API
namespace Melnomex.Server.API.Powerup { 
/// <summary>
/// Same shape as Powerup_Pause: no fields beyond ApiVersion, and only the resume and resumed tags
/// set these two bodies apart.
/// </summary>
public class Powerup_Resume : RTPBody { 
    public const string TYPE = "powerup.resume";
    public Powerup_Resume() : base("powerup.resume") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
public class Powerup_Resumed : RTPBody { 
    public const string TYPE = "powerup.resumed";
    public Powerup_Resumed() : base("powerup.resumed") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
} // Melnomex.Server.API.Powerup
namespace Melnomex.Server.API {
/// <summary>
/// Three independent flags. They are plain bools, so an unset flag is false and is written as
/// "False" through bool's string conversion.
/// </summary>
public class Pres_Connect : RTPBody { 
    public const string TYPE = "pres.connect";
    public Pres_Connect() : base("pres.connect") {} 

    public bool Visible { get; set; }

    public bool Subscribe { get; set; }

    public bool Query { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Visible=" + Visible);
        s.Append(", Subscribe=" + Subscribe);
        s.Append(", Query=" + Query);
    }
}
/// <summary>
/// Connected is a plain bool. FriendStatus maps string keys to lists of FriendEntry, the same shape
/// used by Pres_Delta and Pres_Queried, so code that reads one of these dictionaries can read the
/// others.
/// </summary>
public class Pres_Connected : RTPBody { 
    public const string TYPE = "pres.connected";
    public Pres_Connected() : base("pres.connected") {} 

    public bool Connected { get; set; }

    public Dictionary<string, List<FriendEntry>> FriendStatus { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Connected=" + Connected);
        s.Append(", FriendStatus=" + FriendStatus);
    }
}
/// <summary>
/// Carries only a FriendStatus dictionary, shaped like the one in Pres_Connected, after the
/// inherited ApiVersion.
/// </summary>
public class Pres_Delta : RTPBody { 
    public const string TYPE = "pres.delta";
    public Pres_Delta() : base("pres.delta") {} 

    public Dictionary<string, List<FriendEntry>> FriendStatus { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", FriendStatus=" + FriendStatus);
    }
}
/// <summary>
/// Has the same Uid and Active fields as Pres_Typing. The two bodies differ only in their tag,
/// pres.isTyping versus pres.typing.
/// </summary>
public class Pres_IsTyping : RTPBody { 
    public const string TYPE = "pres.isTyping";
    public Pres_IsTyping() : base("pres.isTyping") {} 

    public string Uid { get; set; }

    public bool Active { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Uid=" + Uid);
        s.Append(", Active=" + Active);
    }
}
/// <summary>
/// Holds only a FriendStatus dictionary of the same string-to-FriendEntry-list shape as
/// Pres_Connected and Pres_Delta.
/// </summary>
public class Pres_Queried : RTPBody { 
    public const string TYPE = "pres.queried";
    public Pres_Queried() : base("pres.queried") {} 

    public Dictionary<string, List<FriendEntry>> FriendStatus { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", FriendStatus=" + FriendStatus);
    }
}
/// <summary>
/// Uids is a List&lt;object&gt;, so this type does not constrain its elements to strings. They are
/// written through ListToString&lt;object&gt;.
/// </summary>
public class Pres_Query : RTPBody { 
    public const string TYPE = "pres.query";
    public Pres_Query() : base("pres.query") {} 

    public List<object> Uids { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Uids=" + OWObject.ListToString<object>(Uids));
    }
}
/// <summary>
/// Carries a Game, a Gmid and a free-form Props dictionary with object values. Pres_Update reuses
/// the same three fields.
/// </summary>
public class Pres_State : RTPBody { 
    public const string TYPE = "pres.state";
    public Pres_State() : base("pres.state") {} 

    public string Game { get; set; }

    public string Gmid { get; set; }

    public Dictionary<string, object> Props { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Game=" + Game);
        s.Append(", Gmid=" + Gmid);
        s.Append(", Props=" + Props);
    }
}
public class Pres_Typing : RTPBody { 
    public const string TYPE = "pres.typing";
    public Pres_Typing() : base("pres.typing") {} 

    public string Uid { get; set; }

    public bool Active { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Uid=" + Uid);
        s.Append(", Active=" + Active);
    }
}
/// <summary>
/// Data object pairing one Uid with one Cid. Pres_Update.Users is a list of these pairs.
/// </summary>
public class Pres_UidCidPair : OWObject { 
    public const string TYPE = "pres.uidCidPair";
    public Pres_UidCidPair() : base("pres.uidCidPair") {} 

    public string Uid { get; set; }

    public string Cid { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
        s.Append(", Cid=" + Cid);
    }
}
/// <summary>
/// Adds a Users list of Pres_UidCidPair in front of the Game, Gmid and Props fields it shares with
/// Pres_State. Users is written first, right after ApiVersion.
/// </summary>
public class Pres_Update : RTPBody { 
    public const string TYPE = "pres.update";
    public Pres_Update() : base("pres.update") {} 

    public List<Pres_UidCidPair> Users { get; set; }

    public string Game { get; set; }

    public string Gmid { get; set; }

    public Dictionary<string, object> Props { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Users=" + OWObject.ListToString<Pres_UidCidPair>(Users));
        s.Append(", Game=" + Game);
        s.Append(", Gmid=" + Gmid);
        s.Append(", Props=" + Props);
    }
}
/// <summary>
/// Despite the Presence prefix in the class name, its tag is system.alert rather than a pres.
/// value, so go by the tag string when matching this body.
/// </summary>
public class Presence_Alert : RTPBody { 
    public const string TYPE = "system.alert";
    public Presence_Alert() : base("system.alert") {} 

    public string Msg { get; set; }

    public string From { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Msg=" + Msg);
        s.Append(", From=" + From);
    }
}
/// <summary>
/// Describes a picture upload by Type, an int Size and a Filename. Size defaults to 0 when it is
/// not set.
/// </summary>
public class Profile_UploadPic : RTPBody { 
    public const string TYPE = "profile.uploadPic";
    public Profile_UploadPic() : base("profile.uploadPic") {} 

    public string Type { get; set; }

    public int Size { get; set; }

    public string Filename { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Type=" + Type);
        s.Append(", Size=" + Size);
        s.Append(", Filename=" + Filename);
    }
}
/// <summary>
/// Keeps Type and Size from Profile_UploadPic but carries the content as a Bits string instead of a
/// Filename. ParamString appends Bits in full, so the text grows with the length of that string.
/// </summary>
public class Profile_UploadPicV2 : RTPBody { 
    public const string TYPE = "profile.uploadPicV2";
    public Profile_UploadPicV2() : base("profile.uploadPicV2") {} 

    public string Type { get; set; }

    public int Size { get; set; }

    public string Bits { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Type=" + Type);
        s.Append(", Size=" + Size);
        s.Append(", Bits=" + Bits);
    }
}
/// <summary>
/// A named segment with int From and To bounds and a list of PromoType entries. This class does not
/// check that From is at most To.
/// </summary>
public class PromoSegment : OWObject { 
    public const string TYPE = "promos.segment";
    public PromoSegment() : base("promos.segment") {} 

    public string Id { get; set; }

    public string Name { get; set; }

    public int From { get; set; }

    public int To { get; set; }

    public List<PromoType> ActiveTypes { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Id=" + Id);
        s.Append(", Name=" + Name);
        s.Append(", From=" + From);
        s.Append(", To=" + To);
        s.Append(", ActiveTypes=" + OWObject.ListToString<PromoType>(ActiveTypes));
    }
}
/// <summary>
/// Data object holding an Id and a Name. PromoSegment.ActiveTypes is a list of these.
/// </summary>
public class PromoType : OWObject { 
    public const string TYPE = "promos.type";
    public PromoType() : base("promos.type") {} 

    public string Id { get; set; }

    public string Name { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Id=" + Id);
        s.Append(", Name=" + Name);
    }
}
/// <summary>
/// Purchase request with nine string fields. ParamString writes every one of them as-is, in the
/// order they are declared.
/// </summary>
public class PurchaseItemsAndroidReq : OWBody { 
    public const string TYPE = "store.purchaseAndroidReq";
    public PurchaseItemsAndroidReq() : base("store.purchaseAndroidReq") {} 

    public string Sku { get; set; }

    public string Gid { get; set; }

    public string Game { get; set; }

    public string PackageName { get; set; }

    public string PurchaseToken { get; set; }

    public string Signature { get; set; }

    public string OrderId { get; set; }

    public string Receipt { get; set; }

    public string StoreApp { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Sku=" + Sku);
        s.Append(", Gid=" + Gid);
        s.Append(", Game=" + Game);
        s.Append(", PackageName=" + PackageName);
        s.Append(", PurchaseToken=" + PurchaseToken);
        s.Append(", Signature=" + Signature);
        s.Append(", OrderId=" + OrderId);
        s.Append(", Receipt=" + Receipt);
        s.Append(", StoreApp=" + StoreApp);
    }
}
/// <summary>
/// Response with a SkuId, a Name and an untyped Items list. PurchaseItemsIOSRes has exactly the
/// same fields.
/// </summary>
public class PurchaseItemsAndroidRes : OWBody { 
    public const string TYPE = "store.purchaseAndroidRes";
    public PurchaseItemsAndroidRes() : base("store.purchaseAndroidRes") {} 

    public string SkuId { get; set; }

    public string Name { get; set; }

    public List<object> Items { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", SkuId=" + SkuId);
        s.Append(", Name=" + Name);
        s.Append(", Items=" + OWObject.ListToString<object>(Items));
    }
}
/// <summary>
/// Purchase request with Sku, Gid and Game, as in the Android request, but it carries only a
/// Receipt in place of the Android-specific fields.
/// </summary>
public class PurchaseItemsIOSReq : OWBody { 
    public const string TYPE = "store.purchaseIOSReq";
    public PurchaseItemsIOSReq() : base("store.purchaseIOSReq") {} 

    public string Sku { get; set; }

    public string Gid { get; set; }

    public string Game { get; set; }

    public string Receipt { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Sku=" + Sku);
        s.Append(", Gid=" + Gid);
        s.Append(", Game=" + Game);
        s.Append(", Receipt=" + Receipt);
    }
}
/// <summary>
/// Identical in fields and output to PurchaseItemsAndroidRes; only the tag differs.
/// </summary>
public class PurchaseItemsIOSRes : OWBody { 
    public const string TYPE = "store.purchaseIOSRes";
    public PurchaseItemsIOSRes() : base("store.purchaseIOSRes") {} 

    public string SkuId { get; set; }

    public string Name { get; set; }

    public List<object> Items { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", SkuId=" + SkuId);
        s.Append(", Name=" + Name);
        s.Append(", Items=" + OWObject.ListToString<object>(Items));
    }
}
} // Melnomex.Server.API
namespace Melnomex.Server.API.Quest { 
/// <summary>
/// Names a quest by QuestId only. Quest2_CollectReward adds a GoalIdx to name a single goal within
/// a quest.
/// </summary>
public class Quest2_CollectQuestReward : OWBody { 
    public const string TYPE = "quest2.collectQuestReward";
    public Quest2_CollectQuestReward() : base("quest2.collectQuestReward") {} 

    public string QuestId { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", QuestId=" + QuestId);
    }
}
/// <summary>
/// Returns the reward as a single string, the same shape as Quest2_CollectRewardRes.
/// </summary>
public class Quest2_CollectQuestRewardRes : OWBody { 
    public const string TYPE = "quest2.collectQuestRewardRes";
    public Quest2_CollectQuestRewardRes() : base("quest2.collectQuestRewardRes") {} 

    public string Reward { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Reward=" + Reward);
    }
}
/// <summary>
/// Identifies a goal by QuestId and an int GoalIdx. GoalIdx defaults to 0, so an unset index cannot
/// be told apart from the first index.
/// </summary>
public class Quest2_CollectReward : OWBody { 
    public const string TYPE = "quest2.collectReward";
    public Quest2_CollectReward() : base("quest2.collectReward") {} 

    public string QuestId { get; set; }

    public int GoalIdx { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", QuestId=" + QuestId);
        s.Append(", GoalIdx=" + GoalIdx);
    }
}
public class Quest2_CollectRewardRes : OWBody { 
    public const string TYPE = "quest2.collectRewardRes";
    public Quest2_CollectRewardRes() : base("quest2.collectRewardRes") {} 

    public string Reward { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Reward=" + Reward);
    }
}
/// <summary>
/// Request with no fields, so its ParamString writes nothing.
/// </summary>
public class Quest2_GetUserQuests : OWBody { 
    public const string TYPE = "quest2.getUserQuests";
    public Quest2_GetUserQuests() : base("quest2.getUserQuests") {} 

    public override void ParamString(StringBuilder s) {
    }
}
/// <summary>
/// Carries a list of Quest2_UserQuest, and each of those holds its own list of Quest2_Goal.
/// </summary>
public class Quest2_GetUserQuestsRes : OWBody { 
    public const string TYPE = "quest2.getUserQuestsRes";
    public Quest2_GetUserQuestsRes() : base("quest2.getUserQuestsRes") {} 

    public List<Quest2_UserQuest> Quests { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Quests=" + OWObject.ListToString<Quest2_UserQuest>(Quests));
    }
}
/// <summary>
/// A single goal inside a Quest2_UserQuest. PercentageComplete, Collect and Status are nullable, so
/// they can be absent: PercentageComplete null writes ", PercentageComplete=", 40 writes ",
/// PercentageComplete=40", and Collect true writes ", Collect=True".
/// </summary>
public class Quest2_Goal : OWBody { 
    public const string TYPE = "quest2.goal";
    public Quest2_Goal() : base("quest2.goal") {} 

    public string Description { get; set; }

    public Dictionary<string, object> Properties { get; set; }

    public string Reward { get; set; }

    public bool Active { get; set; }

    public int? PercentageComplete { get; set; }

    public bool? Collect { get; set; }

    public int? Status { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Description=" + Description);
        s.Append(", Properties=" + Properties);
        s.Append(", Reward=" + Reward);
        s.Append(", Active=" + Active);
        s.Append(", PercentageComplete=" + PercentageComplete);
        s.Append(", Collect=" + Collect);
        s.Append(", Status=" + Status);
    }
}
/// <summary>
/// Has the same QuestId and GoalIdx fields as Quest2_CollectReward, under a different tag.
/// </summary>
public class Quest2_GoalCompleted : OWBody { 
    public const string TYPE = "quest2.goalCompleted";
    public Quest2_GoalCompleted() : base("quest2.goalCompleted") {} 

    public string QuestId { get; set; }

    public int GoalIdx { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", QuestId=" + QuestId);
        s.Append(", GoalIdx=" + GoalIdx);
    }
}
/// <summary>
/// In this body PercentageComplete is a non-nullable int, unlike the nullable one on Quest2_Goal,
/// so an unset value here is written as 0 rather than left blank.
/// </summary>
public class Quest2_Progress : OWBody { 
    public const string TYPE = "quest2.progress";
    public Quest2_Progress() : base("quest2.progress") {} 

    public string QuestId { get; set; }

    public int GoalIdx { get; set; }

    public int PercentageComplete { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", QuestId=" + QuestId);
        s.Append(", GoalIdx=" + GoalIdx);
        s.Append(", PercentageComplete=" + PercentageComplete);
    }
}
/// <summary>
/// A quest with nullable StartTime and EndTime longs, a Goals list, a string Reward, a non-nullable
/// int Status and a free-form Properties dictionary. Goals is the only field written through
/// ListToString.
/// </summary>
public class Quest2_UserQuest : OWBody { 
    public const string TYPE = "quest2.userQuest";
    public Quest2_UserQuest() : base("quest2.userQuest") {} 

    public string QuestId { get; set; }

    public string Name { get; set; }

    public string Type { get; set; }

    public long? StartTime { get; set; }

    public long? EndTime { get; set; }

    public string MachineId { get; set; }

    public List<Quest2_Goal> Goals { get; set; }

    public string Reward { get; set; }

    public int Status { get; set; }

    public Dictionary<string, object> Properties { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", QuestId=" + QuestId);
        s.Append(", Name=" + Name);
        s.Append(", Type=" + Type);
        s.Append(", StartTime=" + StartTime);
        s.Append(", EndTime=" + EndTime);
        s.Append(", MachineId=" + MachineId);
        s.Append(", Goals=" + OWObject.ListToString<Quest2_Goal>(Goals));
        s.Append(", Reward=" + Reward);
        s.Append(", Status=" + Status);
        s.Append(", Properties=" + Properties);
    }
}
} // Melnomex.Server.API.Quest
namespace Melnomex.Server.API {
/// <summary>
/// Carries nothing beyond ApiVersion; the r.quit tag alone is the message.
/// </summary>
public class Quit : RTPBody { 
    public const string TYPE = "r.quit";
    public Quit() : base("r.quit") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
/// <summary>
/// Abstract base for the bodies that carry an optional ApiVersion. The tag is not fixed here; each
/// concrete subclass supplies it through _t.
/// </summary>
public abstract class RTPBody : OWBody { 
    /// <summary>
    /// Each subclass declares its own TYPE, which hides this one when accessed through the subclass
    /// name. The tag an instance actually carries is whatever its constructor passes to _t.
    /// </summary>
    public const string TYPE = "body";
    public RTPBody(string _t) : base(_t) {} 

    public int? ApiVersion { get; set; }

    /// <summary>
    /// Does not call OWBody's version, so RTPBody's text starts at ApiVersion. Every RTPBody
    /// subclass in this file calls this method before appending its own fields, which keeps
    /// ApiVersion in first place.
    /// </summary>
    public override void ParamString(StringBuilder s) {
        s.Append(", ApiVersion=" + ApiVersion);
    }
}
/// <summary>
/// A header object whose only content is a string-to-object Props map.
/// </summary>
public class RTPHeader : OWObject { 
    public const string TYPE = "rhdr";
    public RTPHeader() : base("rhdr") {} 

    /// <summary>
    /// Props is a public field initialized inline, so a new header already holds an empty
    /// dictionary and callers can add entries straight away. Because it is a field, it can still be
    /// reassigned, including to null.
    /// </summary>
    public Dictionary<string, object> Props = new Dictionary<string, object>();

    public override void ParamString(StringBuilder s) {
        s.Append(", Props=" + OWObject.DictionaryToString<string, object>(Props));
    }
}
/// <summary>
/// Holds a Token and a Cid. Unlike ReconnectToken, it has no Timeout.
/// </summary>
public class ReconnectAuthInfo : OWObject { 
    public const string TYPE = "_t_reconnectAuthInfo";
    public ReconnectAuthInfo() : base("_t_reconnectAuthInfo") {} 

    public string Token { get; set; }

    public string Cid { get; set; }

    public override void ParamString(StringBuilder s) {
        // The token's value is never written. A null Token gives ", Token=" and any other value
        // gives ", Token=***", so the text shows whether a token is present but not what it is;
        // with Cid "c1" the output is ", Token=***, Cid=c1".
        s.Append(", Token=" + (Token == null ? "" : "***"));
        s.Append(", Cid=" + Cid);
    }
}
/// <summary>
/// Its tag begins with rtp. like Pong's, but it derives from OWObject rather than RTPBody, so its
/// text has no ApiVersion.
/// </summary>
public class ReconnectToken : OWObject { 
    public const string TYPE = "rtp.reconnect";
    public ReconnectToken() : base("rtp.reconnect") {} 

    public string Token { get; set; }

    public int Timeout { get; set; }

    public override void ParamString(StringBuilder s) {
        // Same masking as ReconnectAuthInfo: only whether a token is present reaches the string,
        // followed by the int Timeout.
        s.Append(", Token=" + (Token == null ? "" : "***"));
        s.Append(", Timeout=" + Timeout);
    }
}
/// <summary>
/// Writes Cid before Gid, while RedeemCollectionResponse writes Gid before Cid. The order of
/// fragments follows each class's Append calls, not any shared convention.
/// </summary>
public class RedeemCollectionRequest : RTPBody { 
    public const string TYPE = "collection.redeem";
    public RedeemCollectionRequest() : base("collection.redeem") {} 

    public string Cid { get; set; }

    public string Gid { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Cid=" + Cid);
        s.Append(", Gid=" + Gid);
    }
}
/// <summary>
/// Besides Gid and Cid it returns two untyped lists, Items and Coins, each written through
/// ListToString&lt;object&gt;.
/// </summary>
public class RedeemCollectionResponse : RTPBody { 
    public const string TYPE = "collection.redeemed";
    public RedeemCollectionResponse() : base("collection.redeemed") {} 

    public string Gid { get; set; }

    public string Cid { get; set; }

    public List<object> Items { get; set; }

    public List<object> Coins { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Gid=" + Gid);
        s.Append(", Cid=" + Cid);
        s.Append(", Items=" + OWObject.ListToString<object>(Items));
        s.Append(", Coins=" + OWObject.ListToString<object>(Coins));
    }
}
/// <summary>
/// Abuse report naming an OffenderUid, an Atype, free-text Details and a Game. All four are written
/// as-is.
/// </summary>
public class ReportAbuseReq : OWBody { 
    public const string TYPE = "abuse.reportAbuse";
    public ReportAbuseReq() : base("abuse.reportAbuse") {} 

    public string OffenderUid { get; set; }

    public string Atype { get; set; }

    public string Details { get; set; }

    public string Game { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", OffenderUid=" + OffenderUid);
        s.Append(", Atype=" + Atype);
        s.Append(", Details=" + Details);
        s.Append(", Game=" + Game);
    }
}
/// <summary>
/// Carries only a bool Status, which is false when unset.
/// </summary>
public class ReportAbuseRes : OWBody { 
    public const string TYPE = "abuse.abuseReported";
    public ReportAbuseRes() : base("abuse.abuseReported") {} 

    public bool Status { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Status=" + Status);
    }
}
/// <summary>
/// Has no fields. Its tag starts with rm., like the other room-management bodies, while the in-game
/// bodies below use r. tags.
/// </summary>
public class ReversiCreateNewRoom : RTPBody { 
    public const string TYPE = "rm.createRoom";
    public ReversiCreateNewRoom() : base("rm.createRoom") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
/// <summary>
/// Returns only the Cid of the created room.
/// </summary>
public class ReversiCreateRoomResponse : RTPBody { 
    public const string TYPE = "rm.roomCreated";
    public ReversiCreateRoomResponse() : base("rm.roomCreated") {} 

    public string Cid { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Cid=" + Cid);
    }
}
/// <summary>
/// A full game snapshot. State is an int here, while ReversiGameQueryResponse uses a string State,
/// so the two cannot be copied into each other without conversion.
/// </summary>
public class ReversiGameInfo : RTPBody { 
    public const string TYPE = "r.gameInfo";
    public ReversiGameInfo() : base("r.gameInfo") {} 

    public int State { get; set; }

    public string Winner { get; set; }

    public string WhoseMove { get; set; }

    public string Board { get; set; }

    public string White { get; set; }

    public string Black { get; set; }

    public List<object> Spectators { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", State=" + State);
        s.Append(", Winner=" + Winner);
        s.Append(", WhoseMove=" + WhoseMove);
        s.Append(", Board=" + Board);
        s.Append(", White=" + White);
        s.Append(", Black=" + Black);
        s.Append(", Spectators=" + OWObject.ListToString<object>(Spectators));
    }
}
/// <summary>
/// The tag ends with a question mark, rm.game?, which sets it apart from the rm.game tag of its
/// response. Keep the two literals distinct.
/// </summary>
public class ReversiGameQuery : RTPBody { 
    public const string TYPE = "rm.game?";
    public ReversiGameQuery() : base("rm.game?") {} 

    public string Gid { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Gid=" + Gid);
    }
}
/// <summary>
/// State is carried as a string, not as the int used by ReversiGameInfo and ReversiRoom.
/// </summary>
public class ReversiGameQueryResponse : RTPBody { 
    public const string TYPE = "rm.game";
    public ReversiGameQueryResponse() : base("rm.game") {} 

    public string State { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", State=" + State);
    }
}
/// <summary>
/// Nests a whole ReversiGameInfo, which is itself an RTPBody with its own ApiVersion, so one state
/// message can hold two separate ApiVersion values. ParamString writes the nested body through its
/// string conversion.
/// </summary>
public class ReversiGameState : RTPBody { 
    public const string TYPE = "r.gameState";
    public ReversiGameState() : base("r.gameState") {} 

    public ReversiGameInfo GameState { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", GameState=" + GameState);
    }
}
/// <summary>
/// Has no fields. The r.gameState? tag differs from ReversiGameState's r.gameState only by the
/// trailing question mark.
/// </summary>
public class ReversiGameStateQuery : RTPBody { 
    public const string TYPE = "r.gameState?";
    public ReversiGameStateQuery() : base("r.gameState?") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
/// <summary>
/// Has no fields; the r.join tag alone is the message.
/// </summary>
public class ReversiJoin : RTPBody { 
    public const string TYPE = "r.join";
    public ReversiJoin() : base("r.join") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
/// <summary>
/// Carries one string, YouAre, after the inherited ApiVersion.
/// </summary>
public class ReversiJoinResponse : RTPBody { 
    public const string TYPE = "r.joined";
    public ReversiJoinResponse() : base("r.joined") {} 

    public string YouAre { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", YouAre=" + YouAre);
    }
}
/// <summary>
/// Has no fields; the rm.listRooms tag alone is the message.
/// </summary>
public class ReversiListRooms : RTPBody { 
    public const string TYPE = "rm.listRooms";
    public ReversiListRooms() : base("rm.listRooms") {} 

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
    }
}
/// <summary>
/// Rooms maps string keys to ReversiRoom objects and is written through DictionaryToString with
/// matching type arguments.
/// </summary>
public class ReversiListRoomsResponse : RTPBody { 
    public const string TYPE = "rm.rooms";
    public ReversiListRoomsResponse() : base("rm.rooms") {} 

    public Dictionary<string, ReversiRoom> Rooms { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Rooms=" + OWObject.DictionaryToString<string, ReversiRoom>(Rooms));
    }
}
/// <summary>
/// Row and Col are plain ints, so unset values are 0 and cannot be told apart from a move at row 0
/// or column 0. This class does no range check.
/// </summary>
public class ReversiMove : RTPBody { 
    public const string TYPE = "r.move";
    public ReversiMove() : base("r.move") {} 

    public int Row { get; set; }

    public int Col { get; set; }

    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Row=" + Row);
        s.Append(", Col=" + Col);
    }
}
/// <summary>
/// A data object rather than a body, so it has no ApiVersion. Created and LastUpdated are nullable
/// and are written blank when null, while State is a non-nullable int.
/// </summary>
public class ReversiRoom : OWObject { 
    public const string TYPE = "r.room";
    public ReversiRoom() : base("r.room") {} 

    public string Cid { get; set; }

    public string Creator { get; set; }

    public long? Created { get; set; }

    public long? LastUpdated { get; set; }

    public int State { get; set; }

    public string Black { get; set; }

    public string White { get; set; }

    public List<object> Spectators { get; set; }

    public override void ParamString(StringBuilder s) {
        s.Append(", Cid=" + Cid);
        s.Append(", Creator=" + Creator);
        s.Append(", Created=" + Created);
        s.Append(", LastUpdated=" + LastUpdated);
        s.Append(", State=" + State);
        s.Append(", Black=" + Black);
        s.Append(", White=" + White);
        s.Append(", Spectators=" + OWObject.ListToString<object>(Spectators));
    }
}
} // Melnomex.Server.API
