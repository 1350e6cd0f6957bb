#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Adds nothing to RTPBody. Both directions only delegate to the RTPBody codec.
    /// </summary>
    public class GoodbyeCodec : CodecSupport
    {


        public GoodbyeCodec() : base("r.goodbye", typeof(Goodbye))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // Decode still stores the source object after the base fields.
            this.factory.decode(json, typeof(RTPBody), obj);
            Goodbye b = (Goodbye)obj;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            this.factory.encode(obj, typeof(RTPBody), json);

            Goodbye b = (Goodbye)obj;
        
        }
    }
}
