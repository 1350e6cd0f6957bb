using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_RemoveMessageCodec : CodecSupport
	{
		public const string MID = "mid";
		
		public Inbox_RemoveMessageCodec ()
			: base ("inbox.removeMessage", typeof (Inbox_RemoveMessage))
		{
		}

		/// <summary>
		/// mid is required both ways: decode reads it with true, and encode calls putString without
		/// a null check.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			Inbox_RemoveMessage msg = (Inbox_RemoveMessage)obj;
			msg.Mid = json.getString (MID, true);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			Inbox_RemoveMessage msg = (Inbox_RemoveMessage)obj;
			json.putString (MID, msg.Mid);
		}
	}
}
