#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Carries no fields, so decode keeps only the source object.
    /// </summary>
    public class GetHandlerNamesRequestCodec : CodecSupport
    {


        public GetHandlerNamesRequestCodec() : base("_d_getHandlerNames", typeof(GetHandlerNamesRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetHandlerNamesRequest b = (GetHandlerNamesRequest)obj;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            // The cast is the only work here, so an object of another type fails with
            // InvalidCastException.
            GetHandlerNamesRequest b = (GetHandlerNamesRequest)obj;
        
        }
    }
}
