using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "chatdemo.getRoom". The RTPBody base fields are decoded and encoded on the same
	/// object before Rid.
	/// </summary>
	public class ChatDemo_GetRoomCodec : CodecSupport
	{
		public const string RID = "rid";

		public ChatDemo_GetRoomCodec() : base ( "chatdemo.getRoom", typeof ( ChatDemo_GetRoom ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			this.factory.decode ( json, typeof ( RTPBody ), obj );
			ChatDemo_GetRoom output = (ChatDemo_GetRoom) obj;
			output.Rid = (string)json.getString(RID, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			this.factory.encode ( obj, typeof ( RTPBody ), json );
			ChatDemo_GetRoom input = (ChatDemo_GetRoom) obj;
			json.putString(RID, input.Rid);
		}
	}
}
