using Melnomex.Server.API;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Powerup {
/// <summary>
/// Names one powerup by Pid. No RTPBody fields are read or written, unlike the powerup pause and
/// resume codecs.
/// </summary>
public class Powerup_ActivateReqCodec : CodecSupport
{
    public const string PID = "pid";
    
    public Powerup_ActivateReqCodec()
        : base("powerup.activateReq", typeof(Powerup_ActivateReq))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        Powerup_ActivateReq x = (Powerup_ActivateReq)obj;
        
        x.Pid = json.getString(PID, true);

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        Powerup_ActivateReq x = (Powerup_ActivateReq)obj;

        json.putString(PID, x.Pid);
    }
}
}
