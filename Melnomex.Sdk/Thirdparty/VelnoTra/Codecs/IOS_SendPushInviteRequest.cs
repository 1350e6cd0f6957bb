#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class IOS_SendPushInviteRequestCodec : CodecSupport
    {
    
        public const string TO = "to";
    
        public const string MESSAGE = "message";
    
        public IOS_SendPushInviteRequestCodec() : base("ios:sendPushInvite", typeof(IOS_SendPushInviteRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            IOS_SendPushInviteRequest b = (IOS_SendPushInviteRequest)obj;
        
            // To is read with the flag true, and Message below with false.
            b.To = json.getString(TO, true);
        
        
            b.Message = json.getString(MESSAGE, false);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            IOS_SendPushInviteRequest b = (IOS_SendPushInviteRequest)obj;
        
            json.putString(TO, b.To);
        
        
            // Message is optional. A null leaves the key out, which decode reads back with the
            // flag false.
            if(b.Message != null) {
                json.putString(MESSAGE, b.Message);
            }
        
        }
    }
}
