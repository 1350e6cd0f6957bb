using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Registered as "user_lookup", with an underscore unlike the dotted user.* names.
    /// </summary>
    public class User_LookupReqCodec : CodecSupport {
        // Constants:
        public const string UIDS = "uids";

        // Constructor:
        public User_LookupReqCodec() : base("user_lookup", typeof(User_LookupReq)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Uids is kept as the raw list, with no per-element decoding. The cast throws
            // InvalidCastException if the value is not a List<Object>.
            User_LookupReq b = (User_LookupReq) obj;

            // Check if "uids" value exists and is not null.
            if (json.has(UIDS) && json.get(UIDS) != null) {

                // Decode Uids:
                b.Uids = (List<Object>) json.get(UIDS);

            } else {
                throw new System.Exception("Missing required value in encoding: User_LookupReq.Uids");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Uids is written as is, with no per-element encoding.
            User_LookupReq b = (User_LookupReq) obj;

            // Encode Uids:
            json.put(UIDS, b.Uids);
        }
    }
}
