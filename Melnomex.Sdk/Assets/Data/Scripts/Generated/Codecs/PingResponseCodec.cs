using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class PingResponseCodec : CodecSupport
{
    public const string TIMESTAMP = "timestamp";
    
    public PingResponseCodec()
        : base("pingRes", typeof(PingResponse))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        PingResponse x = (PingResponse)obj;
        
        // The cast to long throws if getLong yields null. Encode writes the timestamp
        // unconditionally.
        x.Timestamp = (long)json.getLong(TIMESTAMP, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        PingResponse x = (PingResponse)obj;

        json.putLong(TIMESTAMP,x.Timestamp);
    }
}
}
