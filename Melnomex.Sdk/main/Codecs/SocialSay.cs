using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class SocialSayCodec : CodecSupport
    {
        public const String MSG = "msg";

        public const String TO = "to";

        public SocialSayCodec() : base("soc.say", typeof(SocialSay))
        {
        }

        /// <summary>
        /// RTPBody fields come first. Msg is then read with the flag true and To with false.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            factory.decode(json, typeof(RTPBody), obj);
            SocialSay instance = (SocialSay) obj;
            instance.Msg = json.getString(MSG, true);
            instance.To = json.getString(TO, false);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            factory.encode(obj, typeof(RTPBody), json);
            SocialSay instance = (SocialSay) obj;
            json.putString(MSG, instance.Msg);
            // To is left out of the JSON when null, while Msg above is always written.
            if (instance.To != null)
            {
                json.putString(TO, instance.To);
            }
        }
    }
}
