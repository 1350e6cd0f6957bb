using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class PongCodec : CodecSupport
{
    public const string NOW = "now";
    
    public PongCodec()
        : base("rtp.pong", typeof(Pong))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Pong x = (Pong)obj;
        
        // The cast to long throws if getLong yields null. Encode writes Now unconditionally after
        // the RTPBody fields.
        x.Now = (long)json.getLong(NOW, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Pong x = (Pong)obj;

        json.putLong(NOW,x.Now);
    }
}
}
