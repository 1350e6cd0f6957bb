using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Chat {
public class Chat_UserJoinedCodec : Melnomex.Server.Util.CodecSupport {

	public Chat_UserJoinedCodec () : base ("chat.userJoined", typeof(Chat_UserJoined)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		// The RTPBody codec first fills the base fields into the same object. Then this event's
		// own fields are set.
		factory.decode (json, typeof(RTPBody), obj);
		Chat_UserJoined objT = (Chat_UserJoined)obj;
		objT.Uid = json.getString (UID, true);
		// Props is taken as the raw dictionary from the JSON. No codec decodes its values.
		objT.Props = (Dictionary<string, object>)json.get (PROPS, false);
		objT.Hist = json.getBoolean (HIST, false);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Chat_UserJoined objT = (Chat_UserJoined)obj;
		json.putString (UID, objT.Uid);
		json.put (PROPS, objT.Props);
		// Hist goes out only when it has a value, so an unset flag leaves no "hist" key.
		if (objT.Hist.HasValue) {
			json.putBoolean (HIST, objT.Hist);
		}
	}

	public const string UID = "uid";
	public const string PROPS = "props";
	public const string HIST = "hist";
}
}
