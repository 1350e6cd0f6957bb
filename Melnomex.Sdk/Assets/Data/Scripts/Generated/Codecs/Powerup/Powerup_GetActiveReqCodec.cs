using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Empty request body: decode only keeps the raw JSON, and encode adds no keys.
/// </summary>
public class Powerup_GetActiveReqCodec : CodecSupport
{
    
    public Powerup_GetActiveReqCodec()
        : base("powerup.getActiveReq", typeof(Powerup_GetActiveReq))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_GetActiveReq x = (Powerup_GetActiveReq)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_GetActiveReq x = (Powerup_GetActiveReq)obj;

    }
}
}
