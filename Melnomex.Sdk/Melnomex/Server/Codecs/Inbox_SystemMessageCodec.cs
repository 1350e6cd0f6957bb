using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_SystemMessageCodec : CodecSupport
	{
		/// <summary>
		/// The one-letter keys h, b, i and l share the object with the base Inbox_Message keys and
		/// must stay distinct from them.
		/// </summary>
		public const string HEADER = "h";
		public const string BODY = "b";
		public const string IMAGE = "i";
		public const string DEEP_LINK = "l";
		
		public Inbox_SystemMessageCodec ()
			: base ("inbox.sm", typeof (Inbox_SystemMessage))
		{
		}

		/// <summary>
		/// Header and body are required; image and deep link are optional and are omitted on encode
		/// when null.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_SystemMessage msg = (Inbox_SystemMessage)obj;
			msg.Header = json.getString (HEADER, true);
			msg.Body = json.getString (BODY, true);
			msg.Image = json.getString (IMAGE, false);
			msg.DeepLink = json.getString (DEEP_LINK, false);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_SystemMessage msg = (Inbox_SystemMessage)obj;
			json.putString (HEADER, msg.Header);
			json.putString (BODY, msg.Body);
			if (msg.Image != null) {
				json.putString (IMAGE, msg.Image);
			}
			if (msg.DeepLink != null) {
				json.putString (DEEP_LINK, msg.DeepLink);
			}
		}
	}
}
