#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// A request with no fields. Decode keeps only the source object.
    /// </summary>
    public class IGT_GetSlotsRequestCodec : CodecSupport
    {


        public IGT_GetSlotsRequestCodec() : base("igt_getSlots", typeof(IGT_GetSlotsRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            IGT_GetSlotsRequest b = (IGT_GetSlotsRequest)obj;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            // The cast alone rejects objects of another type.
            IGT_GetSlotsRequest b = (IGT_GetSlotsRequest)obj;
        
        }
    }
}
