using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_LeaderboardCodec : CodecSupport
	{
		public const string NI = "ni";
		public const string TY = "ty";
		public const string PE = "pe";
		public const string PO = "po";
		public const string WI = "wi";
		
		public Inbox_LeaderboardCodec ()
			: base ("inbox.lb", typeof (Inbox_Leaderboard))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			// The base Inbox_Message fields are decoded first into the same object.
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_Leaderboard msg = (Inbox_Leaderboard)obj;
			msg.Ni = json.getString (NI, false);
			msg.Ty = json.getString (TY, false);
			msg.Pe = json.getString (PE, false);
			// Po and Wi stay nullable (no .Value), so a missing key decodes to null and encode
			// then skips it.
			msg.Po = json.getInt (PO, false);
			msg.Wi = json.getInt (WI, false);
			msg.Json = json;
		}

		/// <summary>
		/// These keys share one JsonObject with the base message keys (_id, t, u, read, props) and
		/// must not clash with them.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_Leaderboard msg = (Inbox_Leaderboard)obj;
			if (msg.Ni != null) {
				json.putString (NI, msg.Ni);
			}
			if (msg.Ty != null) {
				json.putString (TY, msg.Ty);
			}
			if (msg.Pe != null) {
				json.putString (PE, msg.Pe);
			}
			if (msg.Po != null) {
				json.putInt (PO, msg.Po);
			}
			if (msg.Wi != null) {
				json.putInt (WI, msg.Wi);
			}
		}
	}
}
