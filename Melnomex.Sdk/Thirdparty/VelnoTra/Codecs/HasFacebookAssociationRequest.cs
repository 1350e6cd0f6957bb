#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Single field "fbtoken", read with the flag true. Encode writes it with no null check.
    /// </summary>
    public class HasFacebookAssociationRequestCodec : CodecSupport
    {
    
        public const string FBTOKEN = "fbtoken";
    
        public HasFacebookAssociationRequestCodec() : base("hasFacebookAssociation", typeof(HasFacebookAssociationRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            HasFacebookAssociationRequest b = (HasFacebookAssociationRequest)obj;
        
            b.Fbtoken = json.getString(FBTOKEN, true);
        
            // Keeps the source object on the request after Fbtoken is read.
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            HasFacebookAssociationRequest b = (HasFacebookAssociationRequest)obj;
        
            json.putString(FBTOKEN, b.Fbtoken);
        
        }
    }
}
