using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs
{

    public class MessageBundleCodec : CodecSupport
    {
        public static readonly String DATA = "data";

        public MessageBundleCodec() : base("mb.data", typeof(MessageBundle)) { }

        public override void decode(JsonObject json, Object obj) {
            MessageBundle t = (MessageBundle)obj;
            // A null from the lookup passes the cast. A value of any other type than
            // Dictionary<string, object> throws InvalidCastException.
            t.Data = (Dictionary<string, object>)json.get(DATA, false);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            MessageBundle t = (MessageBundle)obj;
            // A null Data leaves the key out entirely.
            if (t.Data != null) json.put(DATA, t.Data);
        }
    }
}
