using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Adds no fields. Only the PlayerCard codec runs, and it handles the RTPBody fields as well.
/// </summary>
public class PlayerCardSmallCodec : CodecSupport
{
    
    public PlayerCardSmallCodec()
        : base("playerCardSmall", typeof(PlayerCardSmall))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {
        factory.decode(json, typeof(PlayerCard), obj);

        PlayerCardSmall x = (PlayerCardSmall)obj;
        

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {
        factory.encode(obj, typeof(PlayerCard), json);

        PlayerCardSmall x = (PlayerCardSmall)obj;

    }
}
}
