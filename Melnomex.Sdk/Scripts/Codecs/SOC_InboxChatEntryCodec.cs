using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SOC_InboxChatEntryCodec : CodecSupport
	{
		public const string FROM = "from";
		public const string TO = "to";
		public const string MSG = "msg";
		public const string PROPS = "props";
		
		public SOC_InboxChatEntryCodec() : base("soc.inboxChatEntry", typeof(SOC_InboxChatEntry))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SOC_InboxChatEntry targetObject = (SOC_InboxChatEntry) obj;
            
            // From, To and Msg are read with true and always written. Props is read with false yet
            // written unconditionally, so a null Props still reaches put.
            targetObject.From = json.getString(FROM, true);
            targetObject.To = json.getString(TO, true);
            targetObject.Msg = json.getString(MSG, true);
            targetObject.Props = (Dictionary<string, object>) json.get(PROPS, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SOC_InboxChatEntry targetObject = (SOC_InboxChatEntry) obj;

            json.putString(FROM, targetObject.From);
            json.putString(TO, targetObject.To);
            json.putString(MSG, targetObject.Msg);
            json.put(PROPS, targetObject.Props);
		}
	}
}
