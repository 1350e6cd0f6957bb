using Melnomex.Server.API;
using Melnomex.Server.Util;
using System;

namespace Melnomex.Server.Codecs {
    public class FBTestUsersResponseCodec : CodecSupport {
      public const string USERS = "users";
    
      public FBTestUsersResponseCodec() : base("testUsersRes", typeof(FBTestUsersResponse)) {
      }
    
      public override void decode(JsonObject json, object obj) {
        FBTestUsersResponse msg = (FBTestUsersResponse)obj;
        // Users is mandatory: an absent key or a null value throws instead of leaving Users unset.
        if (json.has(USERS) && json.get(USERS, false) != null) {
          msg.Users = decodeList<FBTestUser>(json, USERS, typeof(FBTestUser), true);
        }
        else {
          throw new System.Exception("Missing required value in encoding: FBTestUsersResponse.Users");
        }
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FBTestUsersResponse msg = (FBTestUsersResponse)obj;
          // A null Users list throws rather than being left out; an empty list is still encoded.
          if (msg.Users != null) {
            json.put(USERS, encodeList<FBTestUser>(msg.Users, typeof(FBTestUser)));
          }
          else {
            throw new System.Exception("Property cannot be non-null: FBTestUsersResponse.Users");
          }
      }
    }
}
