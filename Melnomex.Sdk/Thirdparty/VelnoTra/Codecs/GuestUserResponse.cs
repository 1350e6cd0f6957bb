#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Single field "gtoken", read with the flag true and written with no null check.
    /// </summary>
    public class GuestUserResponseCodec : CodecSupport
    {
    
        public const string GTOKEN = "gtoken";
    
        public GuestUserResponseCodec() : base("guestUser", typeof(GuestUserResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GuestUserResponse b = (GuestUserResponse)obj;
        
            b.Gtoken = json.getString(GTOKEN, true);
        
            // Keeps the source object alongside the decoded token.
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GuestUserResponse b = (GuestUserResponse)obj;
        
            json.putString(GTOKEN, b.Gtoken);
        
        }
    }
}
