using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Has no fields. Decode records the raw JSON, and encode writes nothing, not even RTPBody fields.
/// </summary>
public class Powerup_GetPowerupDefReqCodec : CodecSupport
{
    
    public Powerup_GetPowerupDefReqCodec()
        : base("powerup.getPowerupDefReq", typeof(Powerup_GetPowerupDefReq))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_GetPowerupDefReq x = (Powerup_GetPowerupDefReq)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_GetPowerupDefReq x = (Powerup_GetPowerupDefReq)obj;

    }
}
}
