using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Chat {
public class Chat_UserKickedCodec : Melnomex.Server.Util.CodecSupport {

	public Chat_UserKickedCodec () : base ("chat.userKicked", typeof(Chat_UserKicked)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		// The base RTPBody fields are decoded into the same object before Uid and Reason.
		factory.decode (json, typeof(RTPBody), obj);
		Chat_UserKicked objT = (Chat_UserKicked)obj;
		objT.Uid = json.getString (UID, true);
		objT.Reason = json.getString (REASON, false);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Chat_UserKicked objT = (Chat_UserKicked)obj;
		json.putString (UID, objT.Uid);
		// Reason is optional on the wire: a null Reason writes no "reason" key, while Uid is
		// always written.
		if (objT.Reason != null) {
			json.putString (REASON, objT.Reason);
		}
	}

	public const string UID = "uid";
	public const string REASON = "reason";
}
}
