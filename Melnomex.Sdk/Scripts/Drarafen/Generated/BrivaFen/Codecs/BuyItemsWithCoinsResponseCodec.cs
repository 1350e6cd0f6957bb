using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "store.buyItemWithCoinsRes". SkuId is read with the true flag and always written.
	/// Name and Items are optional and left out on encode when null.
	/// </summary>
	public class BuyItemsWithCoinsResponseCodec : CodecSupport
	{
		public const string SKU_ID = "skuId";
		public const string NAME = "name";
		public const string ITEMS = "items";

		public BuyItemsWithCoinsResponseCodec() : base ( "store.buyItemWithCoinsRes", typeof ( BuyItemsWithCoinsResponse ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BuyItemsWithCoinsResponse output = (BuyItemsWithCoinsResponse) obj;
			output.SkuId = (string)json.getString(SKU_ID, true);
			output.Name = (string)json.getString(NAME, false);
			if ( json.has ( ITEMS ) && json.get ( ITEMS, false ) != null)
			{
				// Items keeps the raw list elements without decoding each one. A non-list value
				// throws InvalidCastException.
				output.Items = (List<object>)json.get(ITEMS, false);
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BuyItemsWithCoinsResponse input = (BuyItemsWithCoinsResponse) obj;
			json.putString(SKU_ID, input.SkuId);
			if (input.Name!= null) {
				json.putString(NAME, input.Name);
			}
						if ( input.Items != null )
			{
				json.put ( ITEMS, input.Items );
			}
					}
	}
}
