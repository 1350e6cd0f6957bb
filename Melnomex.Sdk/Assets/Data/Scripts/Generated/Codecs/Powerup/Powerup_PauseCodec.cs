using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Body-less message that carries only the RTPBody fields, handled before anything else.
/// </summary>
public class Powerup_PauseCodec : CodecSupport
{
    
    public Powerup_PauseCodec()
        : base("powerup.pause", typeof(Powerup_Pause))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Powerup_Pause x = (Powerup_Pause)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Powerup_Pause x = (Powerup_Pause)obj;

    }
}
}
