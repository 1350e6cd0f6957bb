using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class Powerup_ActivePowerupCodec : CodecSupport
{
    public const string P_I_D = "p";
    public const string TYPE = "t";
    public const string EXPIRES = "e";
    
    public Powerup_ActivePowerupCodec()
        : base("activePowerup", typeof(Powerup_ActivePowerup))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_ActivePowerup x = (Powerup_ActivePowerup)obj;
        
        // The literal keys must match the P_I_D, TYPE and EXPIRES constants. Changing one key
        // means changing decode, encode and the constant together.
        x.PID = json.getString("p", true);
        x.Type = json.getString("t", true);
        // The cast to long throws if getLong yields null.
        x.Expires = (long)json.getLong("e", true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_ActivePowerup x = (Powerup_ActivePowerup)obj;

        json.putString("p", x.PID);
        json.putString("t", x.Type);
        json.putLong("e",x.Expires);
    }
}
}
