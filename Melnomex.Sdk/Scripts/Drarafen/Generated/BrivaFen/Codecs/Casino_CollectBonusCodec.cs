using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "casino.collectBonus", a message with no fields of its own. Decode only keeps the
	/// raw JSON, and encode writes nothing.
	/// </summary>
	public class Casino_CollectBonusCodec : CodecSupport
	{

		public Casino_CollectBonusCodec() : base ( "casino.collectBonus", typeof ( Casino_CollectBonus ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			Casino_CollectBonus output = (Casino_CollectBonus) obj;
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			Casino_CollectBonus input = (Casino_CollectBonus) obj;
		}
	}
}
