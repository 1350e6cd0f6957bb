#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Carries no fields of its own. Decode keeps only the source object and encode writes nothing.
    /// </summary>
    public class GetServerInfoCodec : CodecSupport
    {


        public GetServerInfoCodec() : base("getServerInfo", typeof(GetServerInfo))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetServerInfo b = (GetServerInfo)obj;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            // Only the cast remains, which rejects an object of the wrong type.
            GetServerInfo b = (GetServerInfo)obj;
        
        }
    }
}
