using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// "rtp.connect" may carry several auth blocks, each optional and each decoded by the codec for its
/// own type.
/// </summary>
public class ConnectCodec : Melnomex.Server.Util.CodecSupport {

	public ConnectCodec () : base ("rtp.connect", typeof(Connect)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		factory.decode (json, typeof(RTPBody), obj);
		Connect objT = (Connect)obj;
		// A block is decoded only when its key is present and non-null. Absent blocks leave the
		// property unset, and nothing here requires any particular one.
		if (json.has(GUEST) && json.get (GUEST, false) != null) {
			objT.Guest = (GuestAuthInfo)getFactory().decode (json.getChild(GUEST), typeof(GuestAuthInfo));
		}
		if (json.has(FB) && json.get (FB, false) != null) {
			objT.Fb = (FacebookAuthInfo)getFactory().decode (json.getChild(FB), typeof(FacebookAuthInfo));
		}
		if (json.has(LOCAL) && json.get (LOCAL, false) != null) {
			objT.Local = (LocalUserAuthInfo)getFactory().decode (json.getChild(LOCAL), typeof(LocalUserAuthInfo));
		}
		if (json.has(ADMIN) && json.get (ADMIN, false) != null) {
			objT.Admin = (AdminAuthInfo)getFactory().decode (json.getChild(ADMIN), typeof(AdminAuthInfo));
		}
		if (json.has(RECONNECT) && json.get (RECONNECT, false) != null) {
			objT.Reconnect = (ReconnectAuthInfo)getFactory().decode (json.getChild(RECONNECT), typeof(ReconnectAuthInfo));
		}
		// Props is optional and kept as the raw dictionary, without decoding its values.
		objT.Props = (Dictionary<string, object>)json.get (PROPS, false);
		// .Value throws if getInt returns no value, so a message without "version" fails to
		// decode.
		objT.Version = json.getInt (VERSION, true).Value;
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		factory.encode (obj, typeof(RTPBody), json);
		Connect objT = (Connect)obj;
		// Encode mirrors decode. Only non-null auth blocks and Props are written, while Version is
		// always written.
		if (objT.Guest != null) {
			json.put (GUEST, (object)getFactory().encode ((object)objT.Guest, typeof(GuestAuthInfo)));
		}
		if (objT.Fb != null) {
			json.put (FB, (object)getFactory().encode ((object)objT.Fb, typeof(FacebookAuthInfo)));
		}
		if (objT.Local != null) {
			json.put (LOCAL, (object)getFactory().encode ((object)objT.Local, typeof(LocalUserAuthInfo)));
		}
		if (objT.Admin != null) {
			json.put (ADMIN, (object)getFactory().encode ((object)objT.Admin, typeof(AdminAuthInfo)));
		}
		if (objT.Reconnect != null) {
			json.put (RECONNECT, (object)getFactory().encode ((object)objT.Reconnect, typeof(ReconnectAuthInfo)));
		}
		if (objT.Props != null) {
			json.put (PROPS, objT.Props);
		}
		json.putInt (VERSION, objT.Version);
	}

	public const string GUEST = "guest";
	public const string FB = "fb";
	public const string LOCAL = "local";
	public const string ADMIN = "admin";
	public const string RECONNECT = "reconnect";
	public const string PROPS = "props";
	public const string VERSION = "version";
}
}
