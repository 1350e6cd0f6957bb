using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bots.allocate". Count is an int that encode always writes, so a request always
	/// carries the key.
	/// </summary>
	public class Bots_AllocateReqCodec : CodecSupport
	{
		public const string COUNT = "count";

		public Bots_AllocateReqCodec() : base ( "bots.allocate", typeof ( Bots_AllocateReq ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			Bots_AllocateReq output = (Bots_AllocateReq) obj;
			output.Count = (int)json.getInt(COUNT, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			Bots_AllocateReq input = (Bots_AllocateReq) obj;
			json.putInt(COUNT, input.Count);
		}
	}
}
