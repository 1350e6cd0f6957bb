using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    public class OW_GetTournamentsRequestCodec : CodecSupport
    {

        /// <summary>
        /// The trailing '?' keeps this name distinct from the response codec's
        /// "tournament.tournaments". Without it the two strings would be identical.
        /// </summary>
        public OW_GetTournamentsRequestCodec() : base("tournament.tournaments?", typeof(OW_GetTournamentsRequest)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_GetTournamentsRequest t = (OW_GetTournamentsRequest)obj;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_GetTournamentsRequest t = (OW_GetTournamentsRequest)obj;
        }
    }
}
