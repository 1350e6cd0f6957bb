using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "casino.endGameSession". It uses the same two keys as CasinoStartGameSessionCodec.
	/// Unlike the RTPBody-based codecs, it does not handle any base fields.
	/// </summary>
	public class CasinoEndGameSessionCodec : CodecSupport
	{
		public const string GAME = "game";
		public const string GID = "gid";

		public CasinoEndGameSessionCodec() : base ( "casino.endGameSession", typeof ( CasinoEndGameSession ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			CasinoEndGameSession output = (CasinoEndGameSession) obj;
			output.Game = (string)json.getString(GAME, true);
			output.Gid = (string)json.getString(GID, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			CasinoEndGameSession input = (CasinoEndGameSession) obj;
			json.putString(GAME, input.Game);
			json.putString(GID, input.Gid);
		}
	}
}
