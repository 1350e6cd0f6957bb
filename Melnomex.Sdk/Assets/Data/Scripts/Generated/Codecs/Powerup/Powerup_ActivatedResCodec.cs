using System;
using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
public class Powerup_ActivatedResCodec : CodecSupport
{
    public const string POWERUP = "pup";
    public const string NOW = "now";
    
    public Powerup_ActivatedResCodec()
        : base("powerup.activatedRes", typeof(Powerup_ActivatedRes))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_ActivatedRes x = (Powerup_ActivatedRes)obj;
        
        // pup is required: if it is absent or null, decoding throws rather than leaving Powerup
        // null.
        if (json.has(POWERUP) && json.get(POWERUP, false) != null) {
            x.Powerup = (Powerup_ActivePowerup)getFactory().decode(json.getChild(POWERUP), typeof(Powerup_ActivePowerup));
        } else {
            throw new Exception("Missing required field in encoding: Powerup_ActivatedRes.Powerup");
        }
        // The cast throws if getLong yields null, so now is effectively mandatory.
        x.Now = (long)json.getLong(NOW, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_ActivatedRes x = (Powerup_ActivatedRes)obj;

        // Encode mirrors decode by refusing a null Powerup, so any encoded result can be decoded
        // again.
        if (x.Powerup != null) {
            json.put(POWERUP, getFactory().encode(x.Powerup, typeof(Powerup_ActivePowerup)));
        }else {
            throw new Exception("Property cannot be non-null: Powerup_ActivatedRes.Powerup");
        }
        json.putLong(NOW,x.Now);
    }
}
}
