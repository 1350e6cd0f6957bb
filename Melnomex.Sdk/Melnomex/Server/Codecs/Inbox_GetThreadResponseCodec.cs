using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_GetThreadResponseCodec : CodecSupport
	{
		public const string RESULTS = "results";
		
		public Inbox_GetThreadResponseCodec ()
			: base ("inbox.thread", typeof (Inbox_GetThreadResponse))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			// The FetchResults fields are filled first, on the same object, before the results
			// list is read.
			factory.decode (json, typeof (FetchResults), obj);
			
			Inbox_GetThreadResponse msg = (Inbox_GetThreadResponse)obj;
			// An empty list passes this check; only a missing key or an explicit null throws.
			if (json.has (RESULTS) && json.get (RESULTS, false) != null) {
				msg.Results = decodeList <Inbox_Message> (json, RESULTS, typeof (Inbox_Message), true);
			} else {
				throw new Exception ("Missing required value in encoding: Inbox_GetThreadResponse.Results");
			}
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (FetchResults), json);
			
			Inbox_GetThreadResponse msg = (Inbox_GetThreadResponse)obj;
			// Encode refuses a null list instead of writing output that decode would reject.
			if (msg.Results != null) {
				json.put (RESULTS, encodeList <Inbox_Message> (msg.Results, typeof (Inbox_Message)));
			} else {
				throw new Exception ("Property cannot be non-null: Inbox_GetThreadResponse.Results");
			}
		}
	}
}
