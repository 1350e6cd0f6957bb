using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "chatdemo.room". The RTPBody base fields are handled first in both directions,
	/// then Cid.
	/// </summary>
	public class ChatDemo_RoomCodec : CodecSupport
	{
		public const string CID = "cid";

		public ChatDemo_RoomCodec() : base ( "chatdemo.room", typeof ( ChatDemo_Room ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			this.factory.decode ( json, typeof ( RTPBody ), obj );
			ChatDemo_Room output = (ChatDemo_Room) obj;
			output.Cid = (string)json.getString(CID, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			this.factory.encode ( obj, typeof ( RTPBody ), json );
			ChatDemo_Room input = (ChatDemo_Room) obj;
			json.putString(CID, input.Cid);
		}
	}
}
