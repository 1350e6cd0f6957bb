using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bonus.claim". It carries a single string under "bid", which encode writes without
	/// a null check.
	/// </summary>
	public class BonusClaimCodec : CodecSupport
	{
		public const string BID = "bid";

		public BonusClaimCodec() : base ( "bonus.claim", typeof ( BonusClaim ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BonusClaim output = (BonusClaim) obj;
			output.Bid = (string)json.getString(BID, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BonusClaim input = (BonusClaim) obj;
			json.putString(BID, input.Bid);
		}
	}
}
