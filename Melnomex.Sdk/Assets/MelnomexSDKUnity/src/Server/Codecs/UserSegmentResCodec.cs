using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UserSegmentResCodec : CodecSupport
    {
        public const string SEGMENT = "segment";
        
        /// <summary>
        /// decode and encode cast obj to UserSegmentRes, so any other type throws
        /// InvalidCastException.
        /// </summary>
        public UserSegmentResCodec() : base("promos.userSegment", typeof(UserSegmentRes))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserSegmentRes a = (UserSegmentRes) obj;

            if (json.has("segment") && json.get("segment") != null) {
                // segment is optional and decoded by the factory as a PromoSegment. If it is
                // absent or null, Segment keeps its existing value.
                a.Segment = (PromoSegment) getFactory().decode(json.getChild("segment"), typeof(PromoSegment));
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserSegmentRes a = (UserSegmentRes) obj;

            if (a.Segment != null) {
                // The segment is encoded by the factory as a child object, and only when it is
                // non-null.
                json.put("segment", getFactory().encode(a.Segment, typeof(PromoSegment)));
            }
        }
    }
}
