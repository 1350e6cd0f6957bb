using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
public class Powerup_GetActiveResCodec : CodecSupport
{
    public const string POWERUPS = "pups";
    public const string NOW = "now";
    
    public Powerup_GetActiveResCodec()
        : base("powerup.getActiveRes", typeof(Powerup_GetActiveRes))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_GetActiveRes x = (Powerup_GetActiveRes)obj;
        
        // Unlike the definitions response, Powerups is optional here. A missing or null "pups"
        // leaves it unassigned instead of throwing.
        if (json.has(POWERUPS) && json.get(POWERUPS, false) != null) {
            x.Powerups = decodeList<Powerup_ActivePowerup>(json, POWERUPS, typeof(Powerup_ActivePowerup), true);
        }
        // Now is still required. The cast to long throws if getLong yields null.
        x.Now = (long)json.getLong(NOW, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_GetActiveRes x = (Powerup_GetActiveRes)obj;

        if (x.Powerups != null) {
            json.put(POWERUPS, encodeList<Powerup_ActivePowerup>(x.Powerups, typeof(Powerup_ActivePowerup)));
        }
        json.putLong(NOW,x.Now);
    }
}
}
