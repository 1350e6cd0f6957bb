using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_MarketingCampaignCodec : CodecSupport
	{
		public const string TI = "ti";
		public const string IM = "im";
		public const string DL = "dl";
		
		public Inbox_MarketingCampaignCodec ()
			: base ("inbox.mc", typeof (Inbox_MarketingCampaign))
		{
		}

		/// <summary>
		/// The base Inbox_Message fields are read first; ti, im and dl are all optional.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_MarketingCampaign msg = (Inbox_MarketingCampaign)obj;
			msg.Ti = json.getString (TI, false);
			msg.Im = json.getString (IM, false);
			msg.Dl = json.getString (DL, false);
			msg.Json = json;
		}

		/// <summary>
		/// The base fields are written first, then each optional key only when it is set.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_MarketingCampaign msg = (Inbox_MarketingCampaign)obj;
			if (msg.Ti != null) {
				json.putString (TI, msg.Ti);
			}
			if (msg.Im != null) {
				json.putString (IM, msg.Im);
			}
			if (msg.Dl != null) {
				json.putString (DL, msg.Dl);
			}
		}
	}
}
