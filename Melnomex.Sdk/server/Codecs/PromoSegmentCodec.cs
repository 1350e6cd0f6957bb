using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	/// <summary>
	/// This codec does not decode RTPBody fields. Each "activeTypes" entry is decoded as a
	/// PromoType.
	/// </summary>
	public class PromoSegmentCodec : CodecSupport {
	
		public const string ID = "_id";
		public const string NAME = "name";
		public const string FROM = "from";
		public const string TO = "to";
		public const string ACTIVE_TYPES = "activeTypes";

		public PromoSegmentCodec() : base("promos.segment", typeof(PromoSegment)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			PromoSegment promoSegment = (PromoSegment) obj;
			promoSegment.Id = json.getString(ID, true);
			promoSegment.Name = json.getString(NAME, true);
			// From and To must both be present, since .Value throws InvalidOperationException on
			// null. Their order is not checked here.
			promoSegment.From = json.getInt(FROM, true).Value;
			promoSegment.To = json.getInt(TO, true).Value;
			// Without "activeTypes", ActiveTypes keeps its prior value, and encode likewise omits
			// it when null.
			if (json.has(ACTIVE_TYPES) && json.get(ACTIVE_TYPES, false) != null)
			{
				promoSegment.ActiveTypes = decodeList<PromoType>(json, ACTIVE_TYPES, typeof(PromoType), true);
			}
			promoSegment.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			PromoSegment promoSegment = (PromoSegment) obj;
			json.putString(ID, promoSegment.Id);
			json.putString(NAME, promoSegment.Name);
			json.putInt(FROM, promoSegment.From);
			json.putInt(TO, promoSegment.To);
			if (promoSegment.ActiveTypes != null)
			{
				json.put(ACTIVE_TYPES, encodeList<PromoType>(promoSegment.ActiveTypes, typeof(PromoType)));
			}
		}
	}
}
