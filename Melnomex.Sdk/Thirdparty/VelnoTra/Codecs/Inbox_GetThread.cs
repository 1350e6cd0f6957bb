#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class Inbox_GetThreadCodec : CodecSupport
    {
    
        public const string UID = "uid";
    
        public Inbox_GetThreadCodec() : base("inbox.getThread", typeof(Inbox_GetThread))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // FetchRequest fields are decoded first, then "uid".
            this.factory.decode(json, typeof(FetchRequest), obj);
            Inbox_GetThread b = (Inbox_GetThread)obj;
        
            b.Uid = json.getString(UID, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            // Base fields go into the same json before "uid", which is written without a null
            // check.
            this.factory.encode(obj, typeof(FetchRequest), json);

            Inbox_GetThread b = (Inbox_GetThread)obj;
        
            json.putString(UID, b.Uid);
        
        }
    }
}
