#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class IOS_SendPushInviteResponseCodec : CodecSupport
    {
    
        public const string SENT = "sent";
    
        public IOS_SendPushInviteResponseCodec() : base("ios:sentPushInvite", typeof(IOS_SendPushInviteResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            IOS_SendPushInviteResponse b = (IOS_SendPushInviteResponse)obj;
        
            // Sent is handled as a string, not a boolean, and is read with the flag true.
            b.Sent = json.getString(SENT, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            IOS_SendPushInviteResponse b = (IOS_SendPushInviteResponse)obj;
        
            // Written without a null check.
            json.putString(SENT, b.Sent);
        
        }
    }
}
