using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Same shape as Powerup_PauseCodec: nothing beyond the RTPBody fields is read or written.
/// </summary>
public class Powerup_PausedCodec : CodecSupport
{
    
    public Powerup_PausedCodec()
        : base("powerup.paused", typeof(Powerup_Paused))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Powerup_Paused x = (Powerup_Paused)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Powerup_Paused x = (Powerup_Paused)obj;

    }
}
}
