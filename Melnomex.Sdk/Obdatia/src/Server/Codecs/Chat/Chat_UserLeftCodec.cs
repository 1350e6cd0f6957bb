using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Chat {
public class Chat_UserLeftCodec : Melnomex.Server.Util.CodecSupport {

	public Chat_UserLeftCodec () : base ("chat.userLeft", typeof(Chat_UserLeft)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		// The RTPBody fields are filled first, on the same object, before this event's Uid and
		// Hist.
		factory.decode (json, typeof(RTPBody), obj);
		Chat_UserLeft objT = (Chat_UserLeft)obj;
		objT.Uid = json.getString (UID, true);
		objT.Hist = json.getBoolean (HIST, false);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Chat_UserLeft objT = (Chat_UserLeft)obj;
		json.putString (UID, objT.Uid);
		// Hist is written only when it has a value, so an unset flag adds no "hist" key.
		if (objT.Hist.HasValue) {
			json.putBoolean (HIST, objT.Hist);
		}
	}

	public const string UID = "uid";
	public const string HIST = "hist";
}
}
