using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bots.uids". The wire name differs from the class name, so look up the codec by
	/// the string passed to base.
	/// </summary>
	public class Bots_AllocateResCodec : CodecSupport
	{
		public const string UIDS = "uids";

		public Bots_AllocateResCodec() : base ( "bots.uids", typeof ( Bots_AllocateRes ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			Bots_AllocateRes output = (Bots_AllocateRes) obj;
			if ( json.has ( UIDS ) && json.get ( UIDS, false ) != null)
			{
				// The list is cast as it is, not decoded element by element. A value of any other
				// type throws InvalidCastException.
				output.Uids = (List<object>)json.get(UIDS, false);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: Bots_AllocateRes.Uids" );
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			Bots_AllocateRes input = (Bots_AllocateRes) obj;
			json.put ( UIDS, input.Uids );
		}
	}
}
