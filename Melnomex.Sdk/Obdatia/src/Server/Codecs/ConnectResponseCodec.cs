using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class ConnectResponseCodec : Melnomex.Server.Util.CodecSupport {

	public ConnectResponseCodec () : base ("rtp.connected", typeof(ConnectResponse)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		ConnectResponse objT = (ConnectResponse)obj;
		objT.Auth = json.getString (AUTH, false);
		objT.Uid = json.getString (UID, false);
		objT.Token = json.getString (TOKEN, false);
		// Reconnect is decoded by the ReconnectToken codec only when its key is present and
		// non-null.
		if (json.has(RECONNECT) && json.get (RECONNECT, false) != null) {
			objT.Reconnect = (ReconnectToken)getFactory().decode (json.getChild(RECONNECT), typeof(ReconnectToken));
		}
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		ConnectResponse objT = (ConnectResponse)obj;
		// Every field is written only when non-null, so a response may carry any subset of auth,
		// uid, token and reconnect.
		if (objT.Auth != null) {
			json.putString (AUTH, objT.Auth);
		}
		if (objT.Uid != null) {
			json.putString (UID, objT.Uid);
		}
		if (objT.Token != null) {
			json.putString (TOKEN, objT.Token);
		}
		if (objT.Reconnect != null) {
			json.put (RECONNECT, (object)getFactory().encode ((object)objT.Reconnect, typeof(ReconnectToken)));
		}
	}

	public const string AUTH = "auth";
	public const string UID = "uid";
	public const string TOKEN = "token";
	public const string RECONNECT = "reconnect";
}
}
