using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "collection.calculateState". The message carries the RTPBody base fields as well
	/// as Gid.
	/// </summary>
	public class CalculateCollectionsStateRequestCodec : CodecSupport
	{
		public const string GID = "gid";

		public CalculateCollectionsStateRequestCodec() : base ( "collection.calculateState", typeof ( CalculateCollectionsStateRequest ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			// The base RTPBody fields are decoded into the same object before Gid. Encode writes
			// them in the same order.
			this.factory.decode ( json, typeof ( RTPBody ), obj );
			CalculateCollectionsStateRequest output = (CalculateCollectionsStateRequest) obj;
			output.Gid = (string)json.getString(GID, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			this.factory.encode ( obj, typeof ( RTPBody ), json );
			CalculateCollectionsStateRequest input = (CalculateCollectionsStateRequest) obj;
			json.putString(GID, input.Gid);
		}
	}
}
