using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "collection.calculatedState". The RTPBody base fields are handled first in both
	/// directions.
	/// </summary>
	public class CalculateCollectionsStateResponseCodec : CodecSupport
	{
		public const string COMPLETED = "completed";

		public CalculateCollectionsStateResponseCodec() : base ( "collection.calculatedState", typeof ( CalculateCollectionsStateResponse ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			this.factory.decode ( json, typeof ( RTPBody ), obj );
			CalculateCollectionsStateResponse output = (CalculateCollectionsStateResponse) obj;
			// Completed is optional. An absent or null key leaves the property unchanged, a null
			// property is not written, and the elements stay as raw objects.
			if ( json.has ( COMPLETED ) && json.get ( COMPLETED, false ) != null)
			{
				output.Completed = (List<object>)json.get(COMPLETED, false);
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			this.factory.encode ( obj, typeof ( RTPBody ), json );
			CalculateCollectionsStateResponse input = (CalculateCollectionsStateResponse) obj;
			if ( input.Completed != null )
			{
				json.put ( COMPLETED, input.Completed );
			}
					}
	}
}
