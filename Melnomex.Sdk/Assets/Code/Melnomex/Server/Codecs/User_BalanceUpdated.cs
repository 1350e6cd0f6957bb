using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Adds no fields of its own; both directions hand the whole body to the
    /// User_BalanceUpdatedBase codec.
    /// </summary>
    public class User_BalanceUpdatedCodec : CodecSupport {
        // Constants:

        // Constructor:
        public User_BalanceUpdatedCodec() : base("user.balanceUpdated", typeof(User_BalanceUpdated)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(User_BalanceUpdatedBase), obj);

            User_BalanceUpdated b = (User_BalanceUpdated) obj;

            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Every key written comes from the base codec; this type contributes none.
            factory.encode(obj, typeof(User_BalanceUpdatedBase), json);
            User_BalanceUpdated b = (User_BalanceUpdated) obj;
        }
    }
}
