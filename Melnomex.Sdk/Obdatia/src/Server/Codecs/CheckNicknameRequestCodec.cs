using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// This request has no RTPBody part. "nickname" is its only key and is always written.
/// </summary>
public class CheckNicknameRequestCodec : Melnomex.Server.Util.CodecSupport {

	public CheckNicknameRequestCodec () : base ("checkNickname", typeof(CheckNicknameRequest)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		CheckNicknameRequest objT = (CheckNicknameRequest)obj;
		objT.Nickname = json.getString (NICKNAME, true);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		CheckNicknameRequest objT = (CheckNicknameRequest)obj;
		json.putString (NICKNAME, objT.Nickname);
	}

	public const string NICKNAME = "nickname";
}
}
