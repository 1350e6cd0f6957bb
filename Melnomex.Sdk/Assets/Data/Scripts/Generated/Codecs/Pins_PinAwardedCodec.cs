using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Unlike the pm and rtp codecs, this one reads and writes no RTPBody fields.
/// </summary>
public class Pins_PinAwardedCodec : CodecSupport
{
    public const string ITEM = "item";
    public const string LEVEL = "level";
    
    public Pins_PinAwardedCodec()
        : base("pins.pinAwarded", typeof(Pins_PinAwarded))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Pins_PinAwarded x = (Pins_PinAwarded)obj;
        
        x.Item = json.getString(ITEM, true);
        // The cast to int throws if getInt yields null.
        x.Level = (int)json.getInt(LEVEL, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Pins_PinAwarded x = (Pins_PinAwarded)obj;

        json.putString(ITEM, x.Item);
        json.putInt(LEVEL,x.Level);
    }
}
}
