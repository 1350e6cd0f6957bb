using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class FetchRequestCodec : CodecSupport {
      public const string SKIP = "skip";
      public const string SKIP_COUNT = "skipCount";
      public const string LIMIT = "limit";
      public const string SORT = "sort";
      public const string QUERY = "query";
      public const string SELECT = "select";
    
      public FetchRequestCodec() : base("freq", typeof(FetchRequest)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FetchRequest msg = (FetchRequest)obj;
        // skip and limit are required, and .Value throws InvalidOperationException if either int
        // comes back null.
        msg.Skip = json.getInt(SKIP, true).Value;
        msg.SkipCount = json.getBoolean(SKIP_COUNT, false);
        msg.Limit = json.getInt(LIMIT, true).Value;
        msg.Sort = (Dictionary<string, object>)json.get(SORT, false);
        msg.Query = (Dictionary<string, object>)json.get(QUERY, false);
        msg.Select = (Dictionary<string, object>)json.get(SELECT, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FetchRequest msg = (FetchRequest)obj;
          // SkipCount and Select are omitted when null, but Sort and Query are put even when null.
          json.putInt(SKIP, msg.Skip);
          if (msg.SkipCount != null) {
            json.putBoolean(SKIP_COUNT, msg.SkipCount);
          }
          json.putInt(LIMIT, msg.Limit);
          json.put(SORT, msg.Sort);
          json.put(QUERY, msg.Query);
          if (msg.Select != null) {
            json.put(SELECT, msg.Select);
          }
      }
    }
}
