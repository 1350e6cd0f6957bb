using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_MarkReadCodec : CodecSupport
	{
		public const string MID = "mid";
		
		public Inbox_MarkReadCodec ()
			: base ("inbox.markRead", typeof (Inbox_MarkRead))
		{
		}

		/// <summary>
		/// Mid is required, and there is no base-type pass here, unlike the inbox message codecs.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			Inbox_MarkRead msg = (Inbox_MarkRead)obj;
			msg.Mid = json.getString (MID, true);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			Inbox_MarkRead msg = (Inbox_MarkRead)obj;
			json.putString (MID, msg.Mid);
		}
	}
}
