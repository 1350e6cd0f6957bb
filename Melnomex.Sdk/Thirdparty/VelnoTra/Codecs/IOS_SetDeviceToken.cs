#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Single field "token", read with the flag true and written with no null check.
    /// </summary>
    public class IOS_SetDeviceTokenCodec : CodecSupport
    {
    
        public const string TOKEN = "token";
    
        public IOS_SetDeviceTokenCodec() : base("ios:setDeviceToken", typeof(IOS_SetDeviceToken))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            IOS_SetDeviceToken b = (IOS_SetDeviceToken)obj;
        
            b.Token = json.getString(TOKEN, true);
        
            // Keeps the source object alongside the decoded token.
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            IOS_SetDeviceToken b = (IOS_SetDeviceToken)obj;
        
            json.putString(TOKEN, b.Token);
        
        }
    }
}
