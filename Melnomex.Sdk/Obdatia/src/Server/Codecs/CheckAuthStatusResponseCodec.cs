using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class CheckAuthStatusResponseCodec : Melnomex.Server.Util.CodecSupport {

	public CheckAuthStatusResponseCodec () : base ("rtp.auth", typeof(CheckAuthStatusResponse)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		CheckAuthStatusResponse objT = (CheckAuthStatusResponse)obj;
		objT.Auth = json.getString (AUTH, false);
		objT.Uid = json.getString (UID, false);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		CheckAuthStatusResponse objT = (CheckAuthStatusResponse)obj;
		// Auth and Uid are both optional. Each key is written only when its property is non-null,
		// so either may be absent.
		if (objT.Auth != null) {
			json.putString (AUTH, objT.Auth);
		}
		if (objT.Uid != null) {
			json.putString (UID, objT.Uid);
		}
	}

	public const string AUTH = "auth";
	public const string UID = "uid";
}
}
