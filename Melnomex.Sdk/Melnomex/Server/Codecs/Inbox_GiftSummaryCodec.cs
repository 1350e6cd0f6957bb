using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_GiftSummaryCodec : CodecSupport
	{
		public const string GI = "gi";
		public const string GI_2_4 = "gi_24";
		public const string CO = "co";
		public const string CO_2_4 = "co_24";
		
		public Inbox_GiftSummaryCodec ()
			: base ("inbox.gm", typeof (Inbox_GiftSummary))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			// The base Inbox_Message fields come first; if that throws, none of the counts below
			// are set.
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_GiftSummary msg = (Inbox_GiftSummary)obj;
			// All four counts are required, so a missing one makes .Value throw instead of
			// defaulting to zero.
			msg.Gi = json.getInt (GI, true).Value;
			msg.Gi24 = json.getInt (GI_2_4, true).Value;
			msg.Co = json.getInt (CO, true).Value;
			msg.Co24 = json.getInt (CO_2_4, true).Value;
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_GiftSummary msg = (Inbox_GiftSummary)obj;
			json.putInt (GI, msg.Gi);
			json.putInt (GI_2_4, msg.Gi24);
			json.putInt (CO, msg.Co);
			json.putInt (CO_2_4, msg.Co24);
		}
	}
}
