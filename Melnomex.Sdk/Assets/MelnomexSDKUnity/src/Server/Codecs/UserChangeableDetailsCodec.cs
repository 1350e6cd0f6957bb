using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// These four keys and their handling match the first four fields of UserDetailsCodec. All of
    /// them are optional, and null fields are left out on encode.
    /// </summary>
    public class UserChangeableDetailsCodec : CodecSupport
    {
        public const string NICKNAME = "nickname";
        public const string FIRSTNAME = "firstname";
        public const string LASTNAME = "lastname";
        public const string EMAIL = "email";
        
        public UserChangeableDetailsCodec() : base("user.changeableDetails", typeof(UserChangeableDetails))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserChangeableDetails a = (UserChangeableDetails) obj;
            a.Nickname = (string) json.getString("nickname", false);
            a.Firstname = (string) json.getString("firstname", false);
            a.Lastname = (string) json.getString("lastname", false);
            a.Email = (string) json.getString("email", false);

            // No field here is required, so decode always reaches this line unless a read itself
            // throws.
            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserChangeableDetails a = (UserChangeableDetails) obj;

            if (a.Nickname != null) {
                json.putString("nickname", a.Nickname);
            }
            if (a.Firstname != null) {
                json.putString("firstname", a.Firstname);
            }
            if (a.Lastname != null) {
                json.putString("lastname", a.Lastname);
            }
            if (a.Email != null) {
                json.putString("email", a.Email);
            }
        }
    }
}
