using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	/// <summary>
	/// This is the element type of PromoSegment.ActiveTypes. Id and name are required on decode and
	/// always written on encode.
	/// </summary>
	public class PromoTypeCodec : CodecSupport {
	
		public const string ID = "_id";
		public const string NAME = "name";

		public PromoTypeCodec() : base("promos.type", typeof(PromoType)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			PromoType promoType = (PromoType) obj;
			promoType.Id = json.getString(ID, true);
			promoType.Name = json.getString(NAME, true);
			promoType.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			PromoType promoType = (PromoType) obj;
			json.putString(ID, promoType.Id);
			json.putString(NAME, promoType.Name);
		}
	}
}
