using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Carries only RTPBody fields, like the pause, paused and resume codecs in this namespace.
/// </summary>
public class Powerup_ResumedCodec : CodecSupport
{
    
    public Powerup_ResumedCodec()
        : base("powerup.resumed", typeof(Powerup_Resumed))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Powerup_Resumed x = (Powerup_Resumed)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Powerup_Resumed x = (Powerup_Resumed)obj;

    }
}
}
