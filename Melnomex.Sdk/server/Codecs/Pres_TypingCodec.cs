using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	/// <summary>
	/// This codec has the same fields and keys as Pres_IsTypingCodec, but is registered under
	/// "pres.typing" for the Pres_Typing type.
	/// </summary>
	public class Pres_TypingCodec : CodecSupport {
	
		public const string UID = "uid";
		public const string ACTIVE = "active";

		public Pres_TypingCodec() : base("pres.typing", typeof(Pres_Typing)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Pres_Typing typing = (Pres_Typing) obj;
			typing.Uid = json.getString(UID, true);
			typing.Active = json.getBoolean(ACTIVE, true).Value;
			typing.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			// Base fields are written before uid and active.
			factory.encode(obj, typeof(RTPBody), json);
			Pres_Typing typing = (Pres_Typing) obj;
			json.putString(UID, typing.Uid);
			json.putBoolean(ACTIVE, typing.Active);
		}
	}
}
