using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class ItemsSkuListResponseCodec : CodecSupport
	{
		public const string LIST = "list";
		
		public ItemsSkuListResponseCodec ()
			: base ("store.getItemsListRes", typeof (ItemsSkuListResponse))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			ItemsSkuListResponse msg = (ItemsSkuListResponse)obj;
			// An empty list passes; only a missing or null list throws.
			if (json.has (LIST) && json.get (LIST, false) != null) {
				msg.List = decodeList <SKUEntry> (json, LIST, typeof (SKUEntry), true);
			} else {
				throw new Exception ("Missing required value in encoding: ItemsSkuListResponse.List");
			}
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			ItemsSkuListResponse msg = (ItemsSkuListResponse)obj;
			// A null list throws rather than writing output that decode would reject.
			if (msg.List != null) {
				json.put (LIST, encodeList <SKUEntry> (msg.List, typeof (SKUEntry)));
			} else {
				throw new Exception ("Property cannot be non-null: ItemsSkuListResponse.List");
			}
		}
	}
}
