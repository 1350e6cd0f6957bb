using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class URel_RelationshipsCodec : Codec
    {
        public const String ACCEPTED = "accepted";

        public const String PROPOSED = "proposed";

        public URel_RelationshipsCodec() : base("urel.relationships", typeof(URel_Relationships))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            URel_Relationships instance = (URel_Relationships) obj;
            // Both lists are required and checked in order. A missing Accepted throws before
            // Proposed is looked at.
            if (json.has(ACCEPTED) && (json.get(ACCEPTED, false) != null)) {
                // This is a direct cast, so the value must already be a List<Object>. Elements are
                // not converted to any typed model.
                instance.Accepted = (List<Object>) json.get(ACCEPTED, false);
            } else {
                throw new Exception("Missing required value in encoding: URel_Relationships.Accepted");
            }

            if (json.has(PROPOSED) && (json.get(PROPOSED, false) != null)) {
                instance.Proposed = (List<Object>) json.get(PROPOSED, false);
            } else {
                throw new Exception("Missing required value in encoding: URel_Relationships.Proposed");
            }

            instance.Json = json;
        }

        public override void encode(Object obj, JsonObject json)
        {
            URel_Relationships instance = (URel_Relationships) obj;
            // Both lists are written as they are, with no null check.
            json.put(ACCEPTED, instance.Accepted);
            json.put(PROPOSED, instance.Proposed);
        }
    }
}
