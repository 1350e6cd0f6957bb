using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Like PM_HearCodec but without From. The RTPBody fields are decoded and encoded first.
/// </summary>
public class PM_SayCodec : CodecSupport
{
    public const string TO = "to";
    public const string MSG = "msg";
    
    public PM_SayCodec()
        : base("pm.say", typeof(PM_Say))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(RTPBody), obj);

        PM_Say x = (PM_Say)obj;
        
        // Both fields pass true, and encode writes them without a null check.
        x.To = json.getString(TO, true);
        x.Msg = json.getString(MSG, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        PM_Say x = (PM_Say)obj;

        json.putString(TO, x.To);
        json.putString(MSG, x.Msg);
    }
}
}
