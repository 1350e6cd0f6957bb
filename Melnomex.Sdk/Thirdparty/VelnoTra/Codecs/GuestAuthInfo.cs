#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Single field "token", read with the flag true and written with no null check.
    /// </summary>
    public class GuestAuthInfoCodec : CodecSupport
    {
    
        public const string TOKEN = "token";
    
        public GuestAuthInfoCodec() : base("_t_guestAuthInfo", typeof(GuestAuthInfo))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GuestAuthInfo b = (GuestAuthInfo)obj;
        
            b.Token = json.getString(TOKEN, true);
        
            // Keeps the source object alongside the decoded token.
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GuestAuthInfo b = (GuestAuthInfo)obj;
        
            json.putString(TOKEN, b.Token);
        
        }
    }
}
