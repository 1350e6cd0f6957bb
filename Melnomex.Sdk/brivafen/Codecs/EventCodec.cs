using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// The one- and two-letter keys are the wire format, so renaming one breaks any peer still
    /// using the old key.
    /// </summary>
    public class EventCodec : CodecSupport {
      public const string EVENT_TYPE = "et";
      public const string USER_ID = "u";
      public const string SESSION_ID = "s";
      public const string TIMESTAMP = "ts";
      public const string PROPS = "p";
    
      public EventCodec() : base("event", typeof(Event)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        Event msg = (Event)obj;
        msg.EventType = json.getString(EVENT_TYPE, true);
        msg.UserId = json.getString(USER_ID, false);
        msg.SessionId = json.getString(SESSION_ID, false);
        msg.Timestamp = json.getLong(TIMESTAMP, false);
        msg.Props = (Dictionary<string, object>)json.get(PROPS, false);
    
        msg.Json = json;
      }
    
      /// <summary>
      /// Only EventType is always written; the other four fields are left out when null, matching
      /// their optional reads in decode.
      /// </summary>
      public override void encode(object obj, JsonObject json) {
          Event msg = (Event)obj;
          json.putString(EVENT_TYPE, msg.EventType);
          if (msg.UserId != null) {
            json.putString(USER_ID, msg.UserId);
          }
          if (msg.SessionId != null) {
            json.putString(SESSION_ID, msg.SessionId);
          }
          if (msg.Timestamp != null) {
            json.putLong(TIMESTAMP, msg.Timestamp);
          }
          if (msg.Props != null) {
            json.put(PROPS, msg.Props);
          }
      }
    }
}
