using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class PM_HearCodec : CodecSupport
{
    public const string FROM = "from";
    public const string TO = "to";
    public const string MSG = "msg";
    
    public PM_HearCodec()
        : base("pm.hear", typeof(PM_Hear))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        // Fills the RTPBody fields from the same JSON object first; encode keeps the same order.
        factory.decode(json, typeof(RTPBody), obj);

        PM_Hear x = (PM_Hear)obj;
        
        // All three fields pass true; encode writes each without a null check.
        x.From = json.getString(FROM, true);
        x.To = json.getString(TO, true);
        x.Msg = json.getString(MSG, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(RTPBody), json);

        PM_Hear x = (PM_Hear)obj;

        json.putString(FROM, x.From);
        json.putString(TO, x.To);
        json.putString(MSG, x.Msg);
    }
}
}
