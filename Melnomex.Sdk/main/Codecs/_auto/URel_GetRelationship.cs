using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_GetRelationshipCodec : Codec
    {
        public const String TO = "to";

        public URel_GetRelationshipCodec() : base("urel.getRelationship", typeof(URel_GetRelationship))
        {
        }

        /// <summary>
        /// To is read with the flag true as a plain string, whereas URel_RelationshipCodec decodes
        /// its "to" key as a UserRelationship object.
        /// </summary>
        public override void decode(JsonObject json, Object obj)
        {
            URel_GetRelationship instance = (URel_GetRelationship) obj;
            instance.To = json.getString(TO, true);
            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_GetRelationship instance = (URel_GetRelationship) obj;
            // To is written without a null check.
            json.putString(TO, instance.To);
        }
    }
}
