using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Extends the balance-update base, so balanceUpdates is required as well as payout, level and
    /// global.
    /// </summary>
    public class User_LevelUpCodec : CodecSupport {
        // Constants:
        public const string PAYOUT = "payout";
        public const string LEVEL = "level";
        public const string GLOBAL = "global";

        // Constructor:
        public User_LevelUpCodec() : base("user.levelUp", typeof(User_LevelUp)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(User_BalanceUpdatedBase), obj);

            User_LevelUp b = (User_LevelUp) obj;

            // Check if "payout" value exists and is not null.
            if (json.has(PAYOUT) && json.get(PAYOUT) != null) {

                // Decode Payout:
                b.Payout = decodeMap<int>(json, PAYOUT, typeof(int), true);

            } else {
                // If this throws, the base fields have already been written to obj, so the object
                // is left partly filled.
                throw new System.Exception("Missing required value in encoding: User_LevelUp.Payout");
            }
                // Both are required. .Value throws InvalidOperationException if getInt or
                // getBoolean yields no value.
                b.Level = json.getInt(LEVEL, true).Value;
                b.Global = json.getBoolean(GLOBAL, true).Value;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Encode Base Type
            factory.encode(obj, typeof(User_BalanceUpdatedBase), json);

            User_LevelUp b = (User_LevelUp) obj;

            // Encode Payout:
            if (b.Payout != null) {
                json.put(PAYOUT, encodeMap<int>(b.Payout, typeof(int)));
            } else {
                throw new System.Exception("Property cannot be non-null: User_LevelUp.Payout");
            }
            // Level and Global are value types, so they are always written, even when they hold
            // their defaults.
            json.putInt(LEVEL, b.Level);
            json.putBoolean(GLOBAL, b.Global);
        }
    }
}
