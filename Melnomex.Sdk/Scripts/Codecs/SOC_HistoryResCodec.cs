using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SOC_HistoryResCodec : CodecSupport
	{
		public const string RESULTS = "results";
		
		public SOC_HistoryResCodec() : base("soc.history", typeof(SOC_HistoryRes))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SOC_HistoryRes targetObject = (SOC_HistoryRes) obj;

            // Results is required in both directions. A missing or null list throws here, and a
            // null Results throws in encode instead of the key being left out.
            if (json.has(RESULTS) && json.get(RESULTS, false) != null)
            {
                // Each element is decoded as a SOC_InboxChatEntry.
                targetObject.Results = decodeList<SOC_InboxChatEntry>(json, RESULTS, typeof(SOC_InboxChatEntry), true);
            }
            else
            {
                throw new System.Exception("Missing required value in encoding: SOC_HistoryRes.Results");
            }
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SOC_HistoryRes targetObject = (SOC_HistoryRes) obj;

            if (targetObject.Results != null) {
                json.put(RESULTS, encodeList<SOC_InboxChatEntry>(targetObject.Results, typeof(SOC_InboxChatEntry)));
            }
            else {
                throw new System.Exception("Property cannot be non-null: SOC_HistoryRes.Results");
            }
		}
	}
}
