using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class SocialPersonJoinedCodec : CodecSupport
    {
        public const String UID = "uid";

        public SocialPersonJoinedCodec() : base("soc.personJoined", typeof(SocialPersonJoined))
        {
        }

        /// <summary>
        /// The RTPBody part is decoded into the same instance before Uid, so inherited fields are
        /// set as well.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            factory.decode(json, typeof(RTPBody), obj);
            SocialPersonJoined instance = (SocialPersonJoined) obj;
            // Uid is the only own field and is read with the flag true.
            instance.Uid = json.getString(UID, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            factory.encode(obj, typeof(RTPBody), json);
            SocialPersonJoined instance = (SocialPersonJoined) obj;
            json.putString(UID, instance.Uid);
        }
    }
}
