using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Carries only RTPBody fields. Its role is binding the "powerup.resume" name to Powerup_Resume.
/// </summary>
public class Powerup_ResumeCodec : CodecSupport
{
    
    public Powerup_ResumeCodec()
        : base("powerup.resume", typeof(Powerup_Resume))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Powerup_Resume x = (Powerup_Resume)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Powerup_Resume x = (Powerup_Resume)obj;

    }
}
}
