#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Maps the "bundle" key to GetBundleInstancesReq.Bundle. The key is left out on encode when
    /// Bundle is null.
    /// </summary>
    public class GetBundleInstancesReqCodec : CodecSupport
    {
    
        public const string BUNDLE = "bundle";
    
        public GetBundleInstancesReqCodec() : base("getBundleInstancesReq", typeof(GetBundleInstancesReq))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetBundleInstancesReq b = (GetBundleInstancesReq)obj;
        
        
        
            // Read with the flag false, which pairs with encode skipping the key for a null
            // Bundle.
            b.Bundle = json.getString(BUNDLE, false);
        
            // Keeps the source object on the decoded instance.
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetBundleInstancesReq b = (GetBundleInstancesReq)obj;
        
            if(b.Bundle != null) {
                json.putString(BUNDLE, b.Bundle);
            }
        
        }
    }
}
