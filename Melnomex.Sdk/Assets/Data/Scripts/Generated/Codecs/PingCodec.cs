using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Carries only the RTPBody fields and adds no keys of its own.
/// </summary>
public class PingCodec : CodecSupport
{
    
    public PingCodec()
        : base("rtp.ping", typeof(Ping))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Ping x = (Ping)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Ping x = (Ping)obj;

    }
}
}
