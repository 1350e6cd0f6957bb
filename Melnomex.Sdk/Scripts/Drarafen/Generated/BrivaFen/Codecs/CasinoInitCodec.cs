using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "casino.init". Games is optional and kept as a raw list. Version is an int read
	/// with the true flag and always written.
	/// </summary>
	public class CasinoInitCodec : CodecSupport
	{
		public const string GAMES = "games";
		public const string VERSION = "version";

		public CasinoInitCodec() : base ( "casino.init", typeof ( CasinoInit ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			CasinoInit output = (CasinoInit) obj;
			if ( json.has ( GAMES ) && json.get ( GAMES, false ) != null)
			{
				output.Games = (List<object>)json.get(GAMES, false);
			}
						output.Version = (int)json.getInt(VERSION, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			CasinoInit input = (CasinoInit) obj;
			if ( input.Games != null )
			{
				json.put ( GAMES, input.Games );
			}
						json.putInt(VERSION, input.Version);
		}
	}
}
