using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_LeaderboardChangeMessageCodec : Codec
    {
        public const String CURRENT_USER = "currentUser";

        public const String CURRENT_USER_RANK = "currentUserRank";

        public URel_LeaderboardChangeMessageCodec() : base("leaderboard.change", typeof(URel_LeaderboardChangeMessage))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_LeaderboardChangeMessage instance = (URel_LeaderboardChangeMessage) obj;
            // CurrentUser is optional. When the key is absent or null the property is not
            // assigned, so any earlier value on the instance stays.
            if (json.has(CURRENT_USER) && (json.get(CURRENT_USER, false) != null)) {
                instance.CurrentUser = (LeaderboardUser) getFactory().decode(json.getChild(CURRENT_USER), typeof(LeaderboardUser));
            }

            // Read with the flag false, and encode writes it only when non-null.
            instance.CurrentUserRank = json.getInt(CURRENT_USER_RANK, false);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_LeaderboardChangeMessage instance = (URel_LeaderboardChangeMessage) obj;
            // The LeaderboardUser is encoded through the factory as a nested object under
            // "currentUser" and omitted when null.
            if (instance.CurrentUser != null) {
                json.put(CURRENT_USER, getFactory().encode(instance.CurrentUser, typeof(LeaderboardUser)));
            }

            if (instance.CurrentUserRank != null)
            {
                json.putInt(CURRENT_USER_RANK, instance.CurrentUserRank);
            }
        }
    }
}
