using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user.prefs". Game is required; Prefs is optional and kept as a raw
    /// dictionary.
    /// </summary>
    public class User_PreferencesCodec : CodecSupport {
        // Constants:
        public const string GAME = "game";
        public const string PREFS = "prefs";

        // Constructor:
        public User_PreferencesCodec() : base("user.prefs", typeof(User_Preferences)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_Preferences b = (User_Preferences) obj;
                b.Game = json.getString(GAME, true);
                // The cast passes null through but throws InvalidCastException if prefs is not a
                // Dictionary<String, Object>.
                b.Prefs = (Dictionary<String, Object>) json.get(PREFS, false);

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_Preferences b = (User_Preferences) obj;
            json.putString(GAME, b.Game);
            json.put(PREFS, b.Prefs);
        }
    }
}
