using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class PurchaseItemsAndroidReqCodec : CodecSupport {
	
		public const string SKU = "sku";
		public const string GID = "gid";
		public const string GAME = "game";
		public const string PACKAGE_NAME = "packageName";
		public const string PURCHASE_TOKEN = "purchaseToken";
		public const string SIGNATURE = "signature";
		public const string ORDER_ID = "orderId";
		public const string RECEIPT = "receipt";
		public const string STORE_APP = "store_app";

		public PurchaseItemsAndroidReqCodec() : base("store.purchaseAndroidReq", typeof(PurchaseItemsAndroidReq)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			PurchaseItemsAndroidReq purchaseAndroidReq = (PurchaseItemsAndroidReq) obj;
			purchaseAndroidReq.Sku = json.getString(SKU, true);
			// Gid, Game and StoreApp are the only optional fields. Encode omits each of them when
			// null, while the other six are always written.
			purchaseAndroidReq.Gid = json.getString(GID, false);
			purchaseAndroidReq.Game = json.getString(GAME, false);
			// Package name, token, signature, order id and receipt are taken as given, and this
			// codec does no checking of their contents.
			purchaseAndroidReq.PackageName = json.getString(PACKAGE_NAME, true);
			purchaseAndroidReq.PurchaseToken = json.getString(PURCHASE_TOKEN, true);
			purchaseAndroidReq.Signature = json.getString(SIGNATURE, true);
			purchaseAndroidReq.OrderId = json.getString(ORDER_ID, true);
			purchaseAndroidReq.Receipt = json.getString(RECEIPT, true);
			// The key is "store_app" in snake case, unlike the camel-case keys beside it. The
			// constant must match the wire key exactly.
			purchaseAndroidReq.StoreApp = json.getString(STORE_APP, false);
			purchaseAndroidReq.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			PurchaseItemsAndroidReq purchaseAndroidReq = (PurchaseItemsAndroidReq) obj;
			json.putString(SKU, purchaseAndroidReq.Sku);
			if (purchaseAndroidReq.Gid != null)
			{
				json.putString(GID, purchaseAndroidReq.Gid);
			}
			if (purchaseAndroidReq.Game != null)
			{
				json.putString(GAME, purchaseAndroidReq.Game);
			}
			json.putString(PACKAGE_NAME, purchaseAndroidReq.PackageName);
			json.putString(PURCHASE_TOKEN, purchaseAndroidReq.PurchaseToken);
			json.putString(SIGNATURE, purchaseAndroidReq.Signature);
			json.putString(ORDER_ID, purchaseAndroidReq.OrderId);
			json.putString(RECEIPT, purchaseAndroidReq.Receipt);
			if (purchaseAndroidReq.StoreApp != null)
			{
				json.putString(STORE_APP, purchaseAndroidReq.StoreApp);
			}
		}
	}
}
