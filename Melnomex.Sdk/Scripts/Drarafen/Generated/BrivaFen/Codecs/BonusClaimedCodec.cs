using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bonus.claimed". Value is a map of int values.
	/// </summary>
	public class BonusClaimedCodec : CodecSupport
	{
		public const string VALUE = "value";

		public BonusClaimedCodec() : base ( "bonus.claimed", typeof ( BonusClaimed ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BonusClaimed output = (BonusClaimed) obj;
			// Value is mandatory in both directions. A missing or null key throws here, and a null
			// property throws in encode, so a decoded object always has Value set.
			if ( json.has ( VALUE ) && json.get ( VALUE, false ) != null)
			{
				output.Value = this.decodeMap<int>(json, VALUE, typeof(int), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: BonusClaimed.Value" );
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BonusClaimed input = (BonusClaimed) obj;
			if ( input.Value != null )
			{
				json.put(VALUE, this.encodeMap<int>(input.Value, typeof(int)));
			}
				else
			{
				throw new Exception ( "Property cannot be non-null: BonusClaimed.Value" );
			}
					}
	}
}
