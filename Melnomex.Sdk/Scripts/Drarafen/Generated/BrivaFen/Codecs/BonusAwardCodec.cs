using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bonusAward". V, T and G are used as they stand, as both wire keys and property
	/// names. Encode writes all three with no null checks.
	/// </summary>
	public class BonusAwardCodec : CodecSupport
	{
		public const string V = "v";
		public const string T = "t";
		public const string G = "g";

		public BonusAwardCodec() : base ( "bonusAward", typeof ( BonusAward ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BonusAward output = (BonusAward) obj;
			output.V = (int)json.getInt(V, true);
			output.T = (string)json.getString(T, true);
			output.G = (string)json.getString(G, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BonusAward input = (BonusAward) obj;
			json.putInt(V, input.V);
			json.putString(T, input.T);
			json.putString(G, input.G);
		}
	}
}
