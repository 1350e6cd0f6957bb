using System;
using Melnomex.Server.API;
using Melnomex.Server.API.Chat;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Chat {
public class Chat_UserUpdatedCodec : Melnomex.Server.Util.CodecSupport {

	public Chat_UserUpdatedCodec () : base ("chat.userUpdated", typeof(Chat_UserUpdated)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Chat_UserUpdated objT = (Chat_UserUpdated)obj;
		objT.Uid = json.getString (UID, true);
		// Delta must be present and non-null. A missing key or a JSON null makes decode throw
		// instead of leaving Delta unset.
		if (json.has(DELTA) && json.get (DELTA, false) != null) {
			objT.Delta = this.decodeMap<string>(
				json, DELTA, typeof(string), true
			);
		} else {
			throw new Exception("Missing required value in encoding: Chat_UserUpdated.Delta");
		}
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Chat_UserUpdated objT = (Chat_UserUpdated)obj;
		json.putString (UID, objT.Uid);
		// Encode keeps the same rule: a null Delta throws, so no message is written without
		// "delta".
		if (objT.Delta != null) {
			// The map values are encoded as strings.
			json.put (DELTA, this.encodeMap<string>(objT.Delta, typeof(string)));
		} else {
			throw new Exception("Property cannot be non-null: Chat_UserUpdated.Delta");
		}
	}

	public const string UID = "uid";
	public const string DELTA = "delta";
}
}
