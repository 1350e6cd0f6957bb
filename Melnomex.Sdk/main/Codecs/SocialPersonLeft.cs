using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class SocialPersonLeftCodec : CodecSupport
    {
        public const String UID = "uid";

        public SocialPersonLeftCodec() : base("soc.personLeft", typeof(SocialPersonLeft))
        {
        }

        /// <summary>
        /// Shares the instance with the RTPBody codec, which fills inherited fields before Uid is
        /// read.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            factory.decode(json, typeof(RTPBody), obj);
            SocialPersonLeft instance = (SocialPersonLeft) obj;
            instance.Uid = json.getString(UID, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            factory.encode(obj, typeof(RTPBody), json);
            SocialPersonLeft instance = (SocialPersonLeft) obj;
            // Uid is written with no null check, matching the flag true in decode.
            json.putString(UID, instance.Uid);
        }
    }
}
