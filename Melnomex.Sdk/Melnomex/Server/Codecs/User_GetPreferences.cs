using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user.getPrefs", not under the class name. Game is required and always
    /// written.
    /// </summary>
    public class User_GetPreferencesCodec : CodecSupport {
        // Constants:
        public const string GAME = "game";

        // Constructor:
        public User_GetPreferencesCodec() : base("user.getPrefs", typeof(User_GetPreferences)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_GetPreferences b = (User_GetPreferences) obj;
                b.Game = json.getString(GAME, true);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_GetPreferences b = (User_GetPreferences) obj;
            json.putString(GAME, b.Game);
        }
    }
}
