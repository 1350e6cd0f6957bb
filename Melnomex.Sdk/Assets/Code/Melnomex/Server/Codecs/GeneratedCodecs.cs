using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Codec for the shared base of balance-update bodies. User_BalanceUpdatedCodec and
    /// User_LevelUpCodec reach it through the factory.
    /// </summary>
    public class User_BalanceUpdatedBaseCodec : CodecSupport {
        // Constants:
        public const string BALANCE_UPDATES = "balanceUpdates";

        // Constructor:
        public User_BalanceUpdatedBaseCodec() : base("_user.balanceUpdated", typeof(User_BalanceUpdatedBase)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            User_BalanceUpdatedBase b = (User_BalanceUpdatedBase) obj;

            // Check if "balanceUpdates" value exists and is not null.
            if (json.has(BALANCE_UPDATES) && json.get(BALANCE_UPDATES) != null) {

                // Decode BalanceUpdatesList:
                b.BalanceUpdates = decodeList<BalanceUpdate>(json, BALANCE_UPDATES, typeof(BalanceUpdate), true);

            } else {
                // An absent key and an explicit JSON null both end the decode here.
                throw new System.Exception("Missing required value in encoding: User_BalanceUpdatedBase.BalanceUpdates");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            User_BalanceUpdatedBase b = (User_BalanceUpdatedBase) obj;

            // Encode BalanceUpdatesList:
            if (b.BalanceUpdates != null) {
                json.put(BALANCE_UPDATES, encodeList<BalanceUpdate>(b.BalanceUpdates, typeof(BalanceUpdate)));
            } else {
                // Encode refuses a null list instead of omitting the key, so its output always has
                // the field that decode requires.
                throw new System.Exception("Property cannot be non-null: User_BalanceUpdatedBase.BalanceUpdates");
            }
        }
    }
}
