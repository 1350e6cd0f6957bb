using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "store.buyItemWithCoinsReq". The wire name says "Item" while the class says
	/// "Items". Sku is written without a null check.
	/// </summary>
	public class BuyItemsWithCoinsRequestCodec : CodecSupport
	{
		public const string SKU = "sku";

		public BuyItemsWithCoinsRequestCodec() : base ( "store.buyItemWithCoinsReq", typeof ( BuyItemsWithCoinsRequest ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BuyItemsWithCoinsRequest output = (BuyItemsWithCoinsRequest) obj;
			output.Sku = (string)json.getString(SKU, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BuyItemsWithCoinsRequest input = (BuyItemsWithCoinsRequest) obj;
			json.putString(SKU, input.Sku);
		}
	}
}
