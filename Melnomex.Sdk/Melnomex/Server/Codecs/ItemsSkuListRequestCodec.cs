using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class ItemsSkuListRequestCodec : CodecSupport
	{
		
		public ItemsSkuListRequestCodec ()
			: base ("store.getItemsListReq", typeof (ItemsSkuListRequest))
		{
		}

		/// <summary>
		/// There are no fields to read; only the raw JsonObject is kept.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			ItemsSkuListRequest msg = (ItemsSkuListRequest)obj;
			msg.Json = json;
		}

		/// <summary>
		/// The request has no fields, so encode writes nothing into json.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			ItemsSkuListRequest msg = (ItemsSkuListRequest)obj;
		}
	}
}
