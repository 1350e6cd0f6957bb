using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	/// <summary>
	/// This request has the same optional Gid and Game as the Android request, but carries only
	/// "receipt" beyond the shared fields.
	/// </summary>
	public class PurchaseItemsIOSReqCodec : CodecSupport {
	
		public const string SKU = "sku";
		public const string GID = "gid";
		public const string GAME = "game";
		public const string RECEIPT = "receipt";

		public PurchaseItemsIOSReqCodec() : base("store.purchaseIOSReq", typeof(PurchaseItemsIOSReq)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			PurchaseItemsIOSReq purchaseIOSReq = (PurchaseItemsIOSReq) obj;
			purchaseIOSReq.Sku = json.getString(SKU, true);
			purchaseIOSReq.Gid = json.getString(GID, false);
			purchaseIOSReq.Game = json.getString(GAME, false);
			purchaseIOSReq.Receipt = json.getString(RECEIPT, true);
			purchaseIOSReq.Json = json;
		}

		/// <summary>
		/// Sku and Receipt are always written, while Gid and Game are written only when set.
		/// </summary>
		public override void encode(System.Object obj, JsonObject json) {
			PurchaseItemsIOSReq purchaseIOSReq = (PurchaseItemsIOSReq) obj;
			json.putString(SKU, purchaseIOSReq.Sku);
			if (purchaseIOSReq.Gid != null)
			{
				json.putString(GID, purchaseIOSReq.Gid);
			}
			if (purchaseIOSReq.Game != null)
			{
				json.putString(GAME, purchaseIOSReq.Game);
			}
			json.putString(RECEIPT, purchaseIOSReq.Receipt);
		}
	}
}
