using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// UserSegmentReq has no fields of its own. encode adds nothing to the JSON, and decode only
    /// keeps the JSON it was given.
    /// </summary>
    public class UserSegmentReqCodec : CodecSupport
    {
        
        public UserSegmentReqCodec() : base("promos.getUserSegment", typeof(UserSegmentReq))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserSegmentReq a = (UserSegmentReq) obj;

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserSegmentReq a = (UserSegmentReq) obj;

        }
    }
}
