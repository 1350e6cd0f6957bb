using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class PingRequestCodec : CodecSupport
{
    
    public PingRequestCodec()
        : base("pingReq", typeof(PingRequest))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        PingRequest x = (PingRequest)obj;
        

        x.Json = json;
    }

    /// <summary>
    /// Writes nothing. Unlike PingCodec, no RTPBody fields are read or written here.
    /// </summary>
    override public void encode(object obj, JsonObject json)
    {
    }
}
}
