using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class FB_ParseTokenResCodec : CodecSupport {
      public const string PARSED = "parsed";
    
      public FB_ParseTokenResCodec() : base("fb.parsedToken", typeof(FB_ParseTokenRes)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FB_ParseTokenRes msg = (FB_ParseTokenRes)obj;
        // The cast throws if parsed is not a Dictionary<string, object>, and encode puts Parsed
        // even when null.
        msg.Parsed = (Dictionary<string, object>)json.get(PARSED, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FB_ParseTokenRes msg = (FB_ParseTokenRes)obj;
        json.put(PARSED, msg.Parsed);
      }
    }
}
