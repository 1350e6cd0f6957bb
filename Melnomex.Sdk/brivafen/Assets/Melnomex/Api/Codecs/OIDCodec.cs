using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    public class OIDCodec : CodecSupport
    {
        /// <summary>
        /// The field key is the same "$oid" literal that is passed as the codec name to the base
        /// constructor.
        /// </summary>
        public static readonly String OID = "$oid";

        public OIDCodec() : base("$oid", typeof(OID)) { }

        public override void decode(JsonObject json, Object obj) {
            OID t = (OID)obj;
            t.Oid = json.getString(OID, true);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OID t = (OID)obj;
            json.putString(OID, t.Oid);
        }
    }
}
