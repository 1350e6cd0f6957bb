#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class Inbox_FriendAcceptedCodec : CodecSupport
    {
    
        public const string CP = "cp";
    
        public Inbox_FriendAcceptedCodec() : base("inbox.fa", typeof(Inbox_FriendAccepted))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // Inbox_Message fields are decoded onto the same object first, then "cp".
            this.factory.decode(json, typeof(Inbox_Message), obj);
            Inbox_FriendAccepted b = (Inbox_FriendAccepted)obj;
        
            b.Cp = json.getString(CP, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            // Encode mirrors that order: base fields first, then "cp" with no null check.
            this.factory.encode(obj, typeof(Inbox_Message), json);

            Inbox_FriendAccepted b = (Inbox_FriendAccepted)obj;
        
            json.putString(CP, b.Cp);
        
        }
    }
}
