#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetCollectionsMetadataRequestCodec : CodecSupport
    {
    
        public const string GID = "gid";
    
        public GetCollectionsMetadataRequestCodec() : base("collection.getCollectionsMetadata", typeof(GetCollectionsMetadataRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // The RTPBody fields are filled on the same object first, so this codec only adds Gid
            // on top of them.
            this.factory.decode(json, typeof(RTPBody), obj);
            GetCollectionsMetadataRequest b = (GetCollectionsMetadataRequest)obj;
        
            b.Gid = json.getString(GID, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            // Encode mirrors decode: the base fields go into the same json before "gid".
            this.factory.encode(obj, typeof(RTPBody), json);

            GetCollectionsMetadataRequest b = (GetCollectionsMetadataRequest)obj;
        
            json.putString(GID, b.Gid);
        
        }
    }
}
