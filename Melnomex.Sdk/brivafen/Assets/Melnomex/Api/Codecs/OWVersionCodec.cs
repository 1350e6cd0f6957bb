using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    public class OWVersionCodec : CodecSupport
    {
        public static readonly String CURRENT = "current";
        public static readonly String UPDATEABLE = "updateable";

        public OWVersionCodec() : base("version", typeof(OWVersion)) { }

        public override void decode(JsonObject json, Object obj) {
            OWVersion t = (OWVersion)obj;
            // Both fields are required: .Value throws InvalidOperationException if either lookup
            // yields null, so a partial version object never decodes.
            t.Current = json.getInt(CURRENT, true).Value;
            t.Updateable = json.getBoolean(UPDATEABLE, true).Value;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OWVersion t = (OWVersion)obj;
            json.putInt(CURRENT, t.Current);
            json.putBoolean(UPDATEABLE, t.Updateable);
        }
    }
}
