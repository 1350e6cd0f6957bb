#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetUserItemsRequestCodec : CodecSupport
    {
    
        public const string GID = "gid";
    
        public GetUserItemsRequestCodec() : base("collection.getUserItems", typeof(GetUserItemsRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // RTPBody fields are filled on the same object before Gid.
            this.factory.decode(json, typeof(RTPBody), obj);
            GetUserItemsRequest b = (GetUserItemsRequest)obj;
        
            b.Gid = json.getString(GID, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            // Encode writes the base fields into the same json first, then "gid" with no null
            // check.
            this.factory.encode(obj, typeof(RTPBody), json);

            GetUserItemsRequest b = (GetUserItemsRequest)obj;
        
            json.putString(GID, b.Gid);
        
        }
    }
}
