using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class CasinoStartGameSessionCodec : CodecSupport
	{
		public const string GAME = "game";
		public const string GID = "gid";

		public CasinoStartGameSessionCodec() : base ( "casino.startGameSession", typeof ( CasinoStartGameSession ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			CasinoStartGameSession output = (CasinoStartGameSession) obj;
			output.Game = (string)json.getString(GAME, true);
			output.Gid = (string)json.getString(GID, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			CasinoStartGameSession input = (CasinoStartGameSession) obj;
			json.putString(GAME, input.Game);
			json.putString(GID, input.Gid);
		}
	}
}
