using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Every association field is optional. Each is read with false and written only when non-null,
    /// so an object with all fields null adds no keys.
    /// </summary>
    public class UserAssocDetailsCodec : CodecSupport
    {
        /// <summary>
        /// The methods use string literals instead of these constants, so a renamed key must be
        /// edited in both places.
        /// </summary>
        public const string LUSER = "luser";
        public const string FBUSER = "fbuser";
        public const string IOSUSER = "iosuser";
        public const string DROIDUSER = "droiduser";
        public const string GUSER = "guser";
        
        public UserAssocDetailsCodec() : base("user.assocDetails", typeof(UserAssocDetails))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserAssocDetails a = (UserAssocDetails) obj;
            a.Luser = (string) json.getString("luser", false);
            a.Fbuser = (string) json.getString("fbuser", false);
            a.Iosuser = (string) json.getString("iosuser", false);
            a.Droiduser = (string) json.getString("droiduser", false);
            a.Guser = (string) json.getString("guser", false);

            // Json is set whether or not any of the keys were present.
            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserAssocDetails a = (UserAssocDetails) obj;

            if (a.Luser != null) {
                json.putString("luser", a.Luser);
            }
            if (a.Fbuser != null) {
                json.putString("fbuser", a.Fbuser);
            }
            if (a.Iosuser != null) {
                json.putString("iosuser", a.Iosuser);
            }
            if (a.Droiduser != null) {
                json.putString("droiduser", a.Droiduser);
            }
            if (a.Guser != null) {
                json.putString("guser", a.Guser);
            }
        }
    }
}
