using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class PurchaseItemsAndroidResCodec : CodecSupport {
	
		public const string SKU_ID = "skuId";
		public const string NAME = "name";
		public const string ITEMS = "items";

		public PurchaseItemsAndroidResCodec() : base("store.purchaseAndroidRes", typeof(PurchaseItemsAndroidRes)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			PurchaseItemsAndroidRes purchaseAndroidRes = (PurchaseItemsAndroidRes) obj;
			purchaseAndroidRes.SkuId = json.getString(SKU_ID, true);
			purchaseAndroidRes.Name = json.getString(NAME, false);
			// A missing or null "items" leaves Items unchanged, and encode skips it when null.
			if (json.has(ITEMS) && json.get(ITEMS, false) != null)
			{
				// Items is kept as the raw List<object>, not decoded per element. A value of any
				// other type throws InvalidCastException.
				purchaseAndroidRes.Items = (List<object>) json.get(ITEMS,false);
			}
			purchaseAndroidRes.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			PurchaseItemsAndroidRes purchaseAndroidRes = (PurchaseItemsAndroidRes) obj;
			json.putString(SKU_ID, purchaseAndroidRes.SkuId);
			if (purchaseAndroidRes.Name != null)
			{
				json.putString(NAME, purchaseAndroidRes.Name);
			}
			if (purchaseAndroidRes.Items != null)
			{
				json.put(ITEMS, purchaseAndroidRes.Items);
			}
		}
	}
}
