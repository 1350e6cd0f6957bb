using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user.updatePrefs". Game is required; Prefs and Replace are optional.
    /// </summary>
    public class User_UpdatePreferencesCodec : CodecSupport {
        // Constants:
        public const string GAME = "game";
        public const string PREFS = "prefs";
        public const string REPLACE = "replace";

        // Constructor:
        public User_UpdatePreferencesCodec() : base("user.updatePrefs", typeof(User_UpdatePreferences)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_UpdatePreferences b = (User_UpdatePreferences) obj;
                b.Game = json.getString(GAME, true);
                b.Prefs = (Dictionary<String, Object>) json.get(PREFS, false);
                // Replace is kept as a nullable bool, so an absent key gives null rather than
                // false.
                b.Replace = json.getBoolean(REPLACE, false);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_UpdatePreferences b = (User_UpdatePreferences) obj;
            json.putString(GAME, b.Game);
            json.put(PREFS, b.Prefs);
            // A null Replace leaves the key out, so decode returns null again instead of false.
            if (b.Replace != null) {
                json.putBoolean(REPLACE, b.Replace);
            }
        }
    }
}
