using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class SocialHearCodec : CodecSupport
    {
        public const String MSG = "msg";

        public const String FROM = "from";

        public const String IS_PRIVATE = "isPrivate";

        public SocialHearCodec() : base("soc.hear", typeof(SocialHear))
        {
        }

        /// <summary>
        /// Fills the inherited RTPBody fields first, from the same JSON and into the same instance,
        /// then the fields declared on SocialHear.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            factory.decode(json, typeof(RTPBody), obj);
            SocialHear instance = (SocialHear) obj;
            // Msg is read with the flag true. From and IsPrivate use false and are written only
            // when non-null.
            instance.Msg = json.getString(MSG, true);
            instance.From = json.getString(FROM, false);
            instance.IsPrivate = json.getBoolean(IS_PRIVATE, false);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            factory.encode(obj, typeof(RTPBody), json);
            SocialHear instance = (SocialHear) obj;
            // Msg is always written, while From and IsPrivate below are skipped when null.
            json.putString(MSG, instance.Msg);
            if (instance.From != null)
            {
                json.putString(FROM, instance.From);
            }

            if (instance.IsPrivate != null)
            {
                json.putBoolean(IS_PRIVATE, instance.IsPrivate);
            }
        }
    }
}
