using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Each lock is a nullable bool with three states: true, false, or absent.
    /// </summary>
    public class UserLocksCodec : CodecSupport
    {
        public const string ACCOUNT = "account";
        public const string PICTURE = "picture";
        public const string NICKNAME = "nickname";
        public const string CHAT = "chat";
        
        public UserLocksCodec() : base("user.locks", typeof(UserLocks))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserLocks a = (UserLocks) obj;
            // All four locks are read with false, so a lock may be missing from the JSON.
            a.Account = (System.Nullable<bool>) json.getBoolean("account", false);
            a.Picture = (System.Nullable<bool>) json.getBoolean("picture", false);
            a.Nickname = (System.Nullable<bool>) json.getBoolean("nickname", false);
            a.Chat = (System.Nullable<bool>) json.getBoolean("chat", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserLocks a = (UserLocks) obj;

            // The check is for null, not false, so an explicit false lock is still written. Only
            // an unset lock is left out.
            if (a.Account != null) {
                json.putBoolean("account", a.Account);
            }
            if (a.Picture != null) {
                json.putBoolean("picture", a.Picture);
            }
            if (a.Nickname != null) {
                json.putBoolean("nickname", a.Nickname);
            }
            if (a.Chat != null) {
                json.putBoolean("chat", a.Chat);
            }
        }
    }
}
