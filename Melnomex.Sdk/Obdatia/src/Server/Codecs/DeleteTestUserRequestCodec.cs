using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Registered as "_d_deleteTestUser", with no RTPBody part. It carries only "uid", which encode
/// always writes.
/// </summary>
public class DeleteTestUserRequestCodec : Melnomex.Server.Util.CodecSupport {

	public DeleteTestUserRequestCodec () : base ("_d_deleteTestUser", typeof(DeleteTestUserRequest)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		DeleteTestUserRequest objT = (DeleteTestUserRequest)obj;
		objT.Uid = json.getString (UID, true);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		DeleteTestUserRequest objT = (DeleteTestUserRequest)obj;
		json.putString (UID, objT.Uid);
	}

	public const string UID = "uid";
}
}
