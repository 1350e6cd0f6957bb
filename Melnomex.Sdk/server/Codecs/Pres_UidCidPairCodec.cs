using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	/// <summary>
	/// This is the element codec for Pres_Update.Users. It reads and writes only uid and cid, with
	/// no RTPBody fields.
	/// </summary>
	public class Pres_UidCidPairCodec : CodecSupport {
	
		public const string UID = "uid";
		public const string CID = "cid";

		public Pres_UidCidPairCodec() : base("pres.uidCidPair", typeof(Pres_UidCidPair)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			Pres_UidCidPair pres_UidCidPair = (Pres_UidCidPair) obj;
			pres_UidCidPair.Uid = json.getString(UID, true);
			pres_UidCidPair.Cid = json.getString(CID, true);
			pres_UidCidPair.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			Pres_UidCidPair pres_UidCidPair = (Pres_UidCidPair) obj;
			json.putString(UID, pres_UidCidPair.Uid);
			json.putString(CID, pres_UidCidPair.Cid);
		}
	}
}
