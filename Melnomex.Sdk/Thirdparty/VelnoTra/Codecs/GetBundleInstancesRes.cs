#pragma warning disable 109

using System.Collections.Generic;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetBundleInstancesResCodec : CodecSupport
    {
    
        public const string LIST = "list";
    
        public GetBundleInstancesResCodec() : base("getBundleInstancesRes", typeof(GetBundleInstancesRes))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetBundleInstancesRes b = (GetBundleInstancesRes)obj;
        
        
        
            // Both checks are needed. A missing key and an explicit null each leave List untouched
            // instead of assigning it.
            if(json.has(LIST) && json.get(LIST, false) != null) {
                b.List = decodeList<Bundle_Instance>(json, LIST, typeof(Bundle_Instance), true);
            }
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetBundleInstancesRes b = (GetBundleInstancesRes)obj;
        
            if(b.List != null) {

                // Each element goes through the Bundle_Instance codec. A null List writes no
                // "list" key, so it decodes back as unassigned.
                json.put(LIST, encodeList<Bundle_Instance>(b.List, typeof(Bundle_Instance)));
            
            }
        
        }
    }
}
