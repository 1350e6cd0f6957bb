#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class HasFacebookAssociationResponseCodec : CodecSupport
    {
    
        public const string FBASSOC = "fbassoc";
    
        public HasFacebookAssociationResponseCodec() : base("hasFacebookAssociationRes", typeof(HasFacebookAssociationResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            HasFacebookAssociationResponse b = (HasFacebookAssociationResponse)obj;
        
            // .Value unwraps the result, so no default of false is substituted when the value is
            // missing.
            b.Fbassoc = json.getBoolean(FBASSOC, true).Value;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            HasFacebookAssociationResponse b = (HasFacebookAssociationResponse)obj;
        
            // Always written, since a bool field has no null case to skip.
            json.putBoolean(FBASSOC, b.Fbassoc);
        
        }
    }
}
