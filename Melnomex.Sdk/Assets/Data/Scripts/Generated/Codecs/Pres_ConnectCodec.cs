using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Decodes and encodes the RTPBody fields first, then the three presence flags.
/// </summary>
public class Pres_ConnectCodec : CodecSupport
{
    public const string VISIBLE = "visible";
    public const string SUBSCRIBE = "subscribe";
    public const string QUERY = "query";
    
    public Pres_ConnectCodec()
        : base("pres.connect", typeof(Pres_Connect))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        Pres_Connect x = (Pres_Connect)obj;
        
        // All three flags are required. The bool casts throw if getBoolean yields null, and encode
        // always writes each flag.
        x.Visible = (bool)json.getBoolean(VISIBLE, true);
        x.Subscribe = (bool)json.getBoolean(SUBSCRIBE, true);
        x.Query = (bool)json.getBoolean(QUERY, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        Pres_Connect x = (Pres_Connect)obj;

        json.putBoolean(VISIBLE, x.Visible);
        json.putBoolean(SUBSCRIBE, x.Subscribe);
        json.putBoolean(QUERY, x.Query);
    }
}
}
