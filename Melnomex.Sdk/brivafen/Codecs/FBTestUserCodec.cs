using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class FBTestUserCodec : CodecSupport {
      public const string ID = "id";
      public const string ACCESS_TOKEN = "access_token";
      public const string LOGIN_URL = "login_url";
      public const string NAME = "name";
    
      public FBTestUserCodec() : base("testUser", typeof(FBTestUser)) {
      }
    
      /// <summary>
      /// All four fields are read as required. Encode writes all four without null checks, so a
      /// null property goes straight to putString.
      /// </summary>
      public override void decode(JsonObject json, object obj) {
        FBTestUser msg = (FBTestUser)obj;
        msg.Id = json.getString(ID, true);
        msg.AccessToken = json.getString(ACCESS_TOKEN, true);
        msg.LoginUrl = json.getString(LOGIN_URL, true);
        msg.Name = json.getString(NAME, true);
    
        msg.Json = json;
      }
    
      public override void encode(object obj, JsonObject json) {
          FBTestUser msg = (FBTestUser)obj;
        json.putString(ID, msg.Id);
        json.putString(ACCESS_TOKEN, msg.AccessToken);
        json.putString(LOGIN_URL, msg.LoginUrl);
        json.putString(NAME, msg.Name);
      }
    }
}
