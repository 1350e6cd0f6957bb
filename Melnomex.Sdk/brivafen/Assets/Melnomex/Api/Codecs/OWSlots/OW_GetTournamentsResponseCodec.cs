using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs
{

    public class OW_GetTournamentsResponseCodec : CodecSupport
    {
        public static readonly String TOURNAMENTS = "tournaments";

        public OW_GetTournamentsResponseCodec() : base("tournament.tournaments", typeof(OW_GetTournamentsResponse)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_GetTournamentsResponse t = (OW_GetTournamentsResponse)obj;
            // An absent key and an explicit null both throw. A present value that is not a
            // List<Object> throws InvalidCastException from the cast instead. Entries stay untyped
            // objects.
            if (json.has(TOURNAMENTS) && json.get(TOURNAMENTS, false) != null) t.Tournaments = (List<Object>)json.get(TOURNAMENTS, false);
            else throw new Exception("Missing required value in encoding: OW_GetTournamentsResponse.Tournaments");
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_GetTournamentsResponse t = (OW_GetTournamentsResponse)obj;
            // There is no null check here, so a null Tournaments is passed to put as is.
            json.put(TOURNAMENTS, t.Tournaments);
        }
    }
}
