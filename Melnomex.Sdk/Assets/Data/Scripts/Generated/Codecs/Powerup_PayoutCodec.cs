using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class Powerup_PayoutCodec : CodecSupport
{
    public const string P_I_D = "p";
    public const string PAYOUT = "payout";
    
    public Powerup_PayoutCodec()
        : base("powerupPayout", typeof(Powerup_Payout))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_Payout x = (Powerup_Payout)obj;
        
        x.PID = json.getString("p", true);
        if (json.has(PAYOUT) && json.get(PAYOUT, false) != null) {
            // Payout is a map with int values. A missing or null key throws, by which point PID is
            // already set on x.
            x.Payout = decodeMap<int>(json, PAYOUT, typeof(int), true);
        } else {
            throw new Exception("Missing required value in encoding: Powerup_Payout.Payout");
        }

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_Payout x = (Powerup_Payout)obj;

        // PID is written before the Payout check, so a null Payout throws with "p" already in
        // json.
        json.putString("p", x.PID);
        if (x.Payout != null) {
            json.put(PAYOUT, encodeMap<int>(x.Payout, typeof(int)));
        } else {
            throw new Exception("Property cannot be non-null: Powerup_Payout.Payout");
        }
    }
}
}
