using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Registered as "deleteTestUser", not with the "_d_" prefix used by the request codec.
/// </summary>
public class DeleteTestUserResponseCodec : Melnomex.Server.Util.CodecSupport {

	public DeleteTestUserResponseCodec () : base ("deleteTestUser", typeof(DeleteTestUserResponse)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		DeleteTestUserResponse objT = (DeleteTestUserResponse)obj;
		objT.Fbid = json.getString (FBID, true);
		// Result is kept as the raw dictionary from the JSON. No codec decodes its entries.
		objT.Result = (Dictionary<string, object>)json.get (RESULT, false);
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		DeleteTestUserResponse objT = (DeleteTestUserResponse)obj;
		json.putString (FBID, objT.Fbid);
		json.put (RESULT, objT.Result);
	}

	public const string FBID = "fbid";
	public const string RESULT = "result";
}
}
