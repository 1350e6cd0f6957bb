using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_RelationshipCodec : Codec
    {
        public const String FROM = "from";

        public const String TO = "to";

        public URel_RelationshipCodec() : base("urel.relationship", typeof(URel_Relationship))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_Relationship instance = (URel_Relationship) obj;
            // From and To are each optional and decoded independently. A missing side leaves that
            // property unassigned rather than set to null.
            if (json.has(FROM) && (json.get(FROM, false) != null)) {
                // The child object goes through the factory as a UserRelationship.
                instance.From = (UserRelationship) getFactory().decode(json.getChild(FROM), typeof(UserRelationship));
            }

            if (json.has(TO) && (json.get(TO, false) != null)) {
                instance.To = (UserRelationship) getFactory().decode(json.getChild(TO), typeof(UserRelationship));
            }

            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_Relationship instance = (URel_Relationship) obj;
            // Null sides are omitted, so the JSON may hold either key, both or neither.
            if (instance.From != null) {
                json.put(FROM, getFactory().encode(instance.From, typeof(UserRelationship)));
            }

            if (instance.To != null) {
                json.put(TO, getFactory().encode(instance.To, typeof(UserRelationship)));
            }
        }
    }
}
