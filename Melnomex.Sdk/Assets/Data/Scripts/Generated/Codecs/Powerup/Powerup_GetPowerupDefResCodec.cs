using System;
using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Shares the "pups" key with the active-powerup response, but here the list is required both ways.
/// </summary>
public class Powerup_GetPowerupDefResCodec : CodecSupport
{
    public const string POWERUPS = "pups";
    
    public Powerup_GetPowerupDefResCodec()
        : base("powerup.getPowerupDefRes", typeof(Powerup_GetPowerupDefRes))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_GetPowerupDefRes x = (Powerup_GetPowerupDefRes)obj;
        
        // An absent or null "pups" throws, so an empty list has to arrive as an empty array, not
        // be left out.
        if (json.has(POWERUPS) && json.get(POWERUPS, false) != null) {
            x.Powerups = decodeList<Powerup_PowerupDef>(json, POWERUPS, typeof(Powerup_PowerupDef), true);
        } else {
            throw new Exception("Missing required value in encoding: Powerup_GetPowerupDefRes.Powerups");
        }

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_GetPowerupDefRes x = (Powerup_GetPowerupDefRes)obj;

        if (x.Powerups != null) {
            json.put(POWERUPS, encodeList<Powerup_PowerupDef>(x.Powerups, typeof(Powerup_PowerupDef)));
        } else {
            throw new Exception("Property cannot be non-null: Powerup_GetPowerupDefRes.Powerups");
        }
    }
}
}
