using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_WelcomeCodec : CodecSupport
	{
		public const string B = "b";
		public const string ACCT = "acct";
		
		public Inbox_WelcomeCodec ()
			: base ("inbox.wm", typeof (Inbox_Welcome))
		{
		}

		/// <summary>
		/// Both b and acct are optional, so a welcome with only the base fields still decodes.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_Welcome msg = (Inbox_Welcome)obj;
			msg.B = json.getString (B, false);
			msg.Acct = json.getString (ACCT, false);
			msg.Json = json;
		}

		/// <summary>
		/// The base fields are written first; b and acct only when non-null.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_Welcome msg = (Inbox_Welcome)obj;
			if (msg.B != null) {
				json.putString (B, msg.B);
			}
			if (msg.Acct != null) {
				json.putString (ACCT, msg.Acct);
			}
		}
	}
}
