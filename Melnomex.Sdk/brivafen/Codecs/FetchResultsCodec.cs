using Melnomex.Server.API;
using Melnomex.Server.Util;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs {
    public class FetchResultsCodec : CodecSupport {
      public const string SKIP = "skip";
      public const string LIMIT = "limit";
      public const string SORT = "sort";
      public const string TOTAL = "total";
      public const string QUERY = "query";
      public const string SELECT = "select";
    
      public FetchResultsCodec() : base("fres", typeof(FetchResults)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FetchResults msg = (FetchResults)obj;
        msg.Skip = json.getInt(SKIP, true).Value;
        msg.Limit = json.getInt(LIMIT, true).Value;
        msg.Sort = (Dictionary<string, object>)json.get(SORT, false);
        // total is read as optional, unlike skip and limit, where .Value throws
        // InvalidOperationException on a null result.
        msg.Total = json.getLong(TOTAL, false);
        msg.Query = (Dictionary<string, object>)json.get(QUERY, false);
        msg.Select = (Dictionary<string, object>)json.get(SELECT, false);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FetchResults msg = (FetchResults)obj;
          // Total and Select are skipped when null, while Sort and Query are put regardless.
          json.putInt(SKIP, msg.Skip);
          json.putInt(LIMIT, msg.Limit);
          json.put(SORT, msg.Sort);
          if (msg.Total != null) {
            json.putLong(TOTAL, msg.Total);
          }
          json.put(QUERY, msg.Query);
          if (msg.Select != null) {
            json.put(SELECT, msg.Select);
          }
      }
    }
}
