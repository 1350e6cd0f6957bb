using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class ErrorCodec : CodecSupport {
      public const string TYPE = "type";
      public const string CODE = "code";
      public const string MSG = "msg";
      public const string PROPS = "props";
    
      public ErrorCodec() : base("error", typeof(Error)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        Error msg = (Error)obj;
        msg.Type = json.getString(TYPE, true);
        // getInt yields a nullable int, and .Value throws InvalidOperationException if it comes
        // back null.
        msg.Code = json.getInt(CODE, true).Value;
        msg.Msg = json.getString(MSG, true);
        // A props value that is not a Dictionary<string, object> makes this cast throw; null stays
        // null.
        msg.Props = (Dictionary<string, object>)json.get(PROPS, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          Error msg = (Error)obj;
        json.putString(TYPE, msg.Type);
        json.putInt(CODE, msg.Code);
        json.putString(MSG, msg.Msg);
        json.put(PROPS, msg.Props);
      }
    }
}
