using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class Powerup_PowerupDefCodec : CodecSupport
{
    public const string P_I_D = "p";
    public const string TYPE = "t";
    public const string DURATION = "d";
    public const string PROPS = "props";
    
    public Powerup_PowerupDefCodec()
        : base("powerupDef", typeof(Powerup_PowerupDef))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_PowerupDef x = (Powerup_PowerupDef)obj;
        
        x.PID = json.getString("p", true);
        x.Type = json.getString("t", true);
        // The cast to int throws if getInt yields null.
        x.Duration = (int)json.getInt("d", true);
        // Props is the raw value cast to a string-keyed dictionary with no per-entry decoding. The
        // cast throws if the value has another type.
        x.Props = (Dictionary<string,object>)json.get(PROPS, false);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_PowerupDef x = (Powerup_PowerupDef)obj;

        json.putString("p", x.PID);
        json.putString("t", x.Type);
        json.putInt("d",x.Duration);
        if (x.Props != null) {
                json.put(PROPS, x.Props);
        }
    }
}
}
