#pragma warning disable 109

using System.Collections.Generic;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetItemInstancesResCodec : CodecSupport
    {
    
        public const string LIST = "list";
    
        public GetItemInstancesResCodec() : base("getItemInstancesRes", typeof(GetItemInstancesRes))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetItemInstancesRes b = (GetItemInstancesRes)obj;
        
        
        
            // A missing key and an explicit null are both skipped, leaving List unassigned.
            if(json.has(LIST) && json.get(LIST, false) != null) {
                b.List = decodeList<Item_Instance>(json, LIST, typeof(Item_Instance), true);
            }
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetItemInstancesRes b = (GetItemInstancesRes)obj;
        
            if(b.List != null) {

                // Elements go through the Item_Instance codec. A null List is omitted, so decode
                // sees it as absent.
                json.put(LIST, encodeList<Item_Instance>(b.List, typeof(Item_Instance)));
            
            }
        
        }
    }
}
