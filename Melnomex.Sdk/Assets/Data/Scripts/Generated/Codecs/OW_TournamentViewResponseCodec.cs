using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Maps "tournament.view" to OW_TournamentViewResponse. Data is required in both directions.
/// </summary>
public class OW_TournamentViewResponseCodec : CodecSupport
{
    public const string DATA = "data";
    
    public OW_TournamentViewResponseCodec()
        : base("tournament.view", typeof(OW_TournamentViewResponse))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        OW_TournamentViewResponse x = (OW_TournamentViewResponse)obj;
        
        // A "data" key holding null counts as missing and throws, the same as an absent key.
        if (json.has(DATA) && json.get(DATA, false) != null) {
            x.Data = decodeList<OW_LeaderboardEntry>(json, DATA, typeof(OW_LeaderboardEntry), true);
        } else {
            throw new Exception("Missing required value in encoding: OW_TournamentViewResponse.Data");
        }

        // Reached only after Data decodes, so a throw above leaves Json unassigned.
        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        OW_TournamentViewResponse x = (OW_TournamentViewResponse)obj;

        if (x.Data != null) {
            json.put(DATA, encodeList<OW_LeaderboardEntry>(x.Data, typeof(OW_LeaderboardEntry)));
        } else {
            throw new Exception("Property cannot be non-null: OW_TournamentViewResponse.Data");
        }
    }
}
}
