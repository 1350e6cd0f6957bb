using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class PurchaseItemsIOSResCodec : CodecSupport {
	
		public const string SKU_ID = "skuId";
		public const string NAME = "name";
		public const string ITEMS = "items";

		public PurchaseItemsIOSResCodec() : base("store.purchaseIOSRes", typeof(PurchaseItemsIOSRes)) {
		}

		/// <summary>
		/// There is no RTPBody decode here, unlike the presence codecs.
		/// </summary>
		public override void decode(JsonObject json, System.Object obj) {
			PurchaseItemsIOSRes purchaseIOSRes = (PurchaseItemsIOSRes) obj;
			purchaseIOSRes.SkuId = json.getString(SKU_ID, true);
			purchaseIOSRes.Name = json.getString(NAME, false);
			// An absent or null "items" leaves Items as it was. Otherwise the value must be a
			// List<object>, or the cast throws InvalidCastException.
			if (json.has(ITEMS) && json.get(ITEMS, false) != null)
			{
				purchaseIOSRes.Items = (List<object>) json.get(ITEMS,false);
			}
			purchaseIOSRes.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			PurchaseItemsIOSRes purchaseIOSRes = (PurchaseItemsIOSRes) obj;
			json.putString(SKU_ID, purchaseIOSRes.SkuId);
			if (purchaseIOSRes.Name != null)
			{
				json.putString(NAME, purchaseIOSRes.Name);
			}
			if (purchaseIOSRes.Items != null)
			{
				json.put(ITEMS, purchaseIOSRes.Items);
			}
		}
	}
}
