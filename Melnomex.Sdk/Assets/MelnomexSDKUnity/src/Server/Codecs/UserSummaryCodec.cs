using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// nickname is the only required field. Every other field is nullable, read with false, and
    /// written only when it has a value.
    /// </summary>
    public class UserSummaryCodec : CodecSupport
    {
        public const string NICKNAME = "nickname";
        public const string LAST_LOGIN = "lastLogin";
        public const string PIC = "pic";
        public const string IS_BOT = "isBot";
        public const string IS_GUEST = "isGuest";
        public const string LEVEL = "level";
        public const string BALANCE = "balance";
        
        public UserSummaryCodec() : base("userSummary", typeof(UserSummary))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserSummary a = (UserSummary) obj;
            // Read with true, and in encode passed to putString whatever it holds.
            a.Nickname = (string) json.getString("nickname", true);
            a.LastLogin = (System.Nullable<long>) json.getLong("lastLogin", false);
            a.Pic = (string) json.getString("pic", false);
            // The nullable bools have three states. An explicit false is still written, and only
            // null is left out.
            a.IsBot = (System.Nullable<bool>) json.getBoolean("isBot", false);
            a.IsGuest = (System.Nullable<bool>) json.getBoolean("isGuest", false);
            a.Level = (System.Nullable<int>) json.getInt("level", false);
            // level is a nullable int but balance is a nullable long. Keep the decode types
            // matched with putInt and putLong below.
            a.Balance = (System.Nullable<long>) json.getLong("balance", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserSummary a = (UserSummary) obj;

            // Written unconditionally, unlike every other field in this codec.
            json.putString("nickname", a.Nickname);
            if (a.LastLogin != null) {
                json.putLong("lastLogin", a.LastLogin);
            }
            if (a.Pic != null) {
                json.putString("pic", a.Pic);
            }
            if (a.IsBot != null) {
                json.putBoolean("isBot", a.IsBot);
            }
            if (a.IsGuest != null) {
                json.putBoolean("isGuest", a.IsGuest);
            }
            if (a.Level != null) {
                json.putInt("level", a.Level);
            }
            if (a.Balance != null) {
                json.putLong("balance", a.Balance);
            }
        }
    }
}
