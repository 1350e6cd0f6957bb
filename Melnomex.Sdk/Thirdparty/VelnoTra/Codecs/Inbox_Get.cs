#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// All fields come from FetchRequest. This codec adds none of its own.
    /// </summary>
    public class Inbox_GetCodec : CodecSupport
    {


        public Inbox_GetCodec() : base("inbox.get", typeof(Inbox_Get))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            this.factory.decode(json, typeof(FetchRequest), obj);
            Inbox_Get b = (Inbox_Get)obj;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            // Encode only delegates and does not cast obj.
            this.factory.encode(obj, typeof(FetchRequest), json);
        
        }
    }
}
