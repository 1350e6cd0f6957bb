using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_RemoveThreadCodec : CodecSupport
	{
		public const string UID = "uid";
		
		public Inbox_RemoveThreadCodec ()
			: base ("inbox.removeThread", typeof (Inbox_RemoveThread))
		{
		}

		/// <summary>
		/// uid is required both ways: decode reads it with true, and encode writes it without a
		/// null check.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			Inbox_RemoveThread msg = (Inbox_RemoveThread)obj;
			msg.Uid = json.getString (UID, true);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			Inbox_RemoveThread msg = (Inbox_RemoveThread)obj;
			json.putString (UID, msg.Uid);
		}
	}
}
