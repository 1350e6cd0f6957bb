using Melnomex.Server.API.Chat;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Chat {
/// <summary>
/// Codec for "chat.user". Unlike the chat event codecs, it has no RTPBody part and reads only its
/// own two keys.
/// </summary>
public class Chat_UserCodec : Melnomex.Server.Util.CodecSupport {

	public Chat_UserCodec () : base ("chat.user", typeof(Chat_User)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		Chat_User objT = (Chat_User)obj;
		objT.Nickname = json.getString (NICKNAME, false);
		objT.Pic = json.getString (PIC, false);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		Chat_User objT = (Chat_User)obj;
		// Nickname and Pic are optional. A null property writes no key.
		if (objT.Nickname != null) {
			json.putString (NICKNAME, objT.Nickname);
		}
		if (objT.Pic != null) {
			json.putString (PIC, objT.Pic);
		}
	}

	public const string NICKNAME = "nickname";
	public const string PIC = "pic";
}
}
