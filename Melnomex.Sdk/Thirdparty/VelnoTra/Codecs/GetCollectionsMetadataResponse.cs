#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetCollectionsMetadataResponseCodec : CodecSupport
    {
    
        public const string COLLECTIONS = "collections";
    
        public GetCollectionsMetadataResponseCodec() : base("collection.collectionsMetadata", typeof(GetCollectionsMetadataResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // RTPBody fields are decoded onto the same object before Collections.
            this.factory.decode(json, typeof(RTPBody), obj);
            GetCollectionsMetadataResponse b = (GetCollectionsMetadataResponse)obj;
        
        
        
            // An absent key or a null value leaves Collections as it was. Only a present value is
            // decoded.
            if(json.has(COLLECTIONS) && json.get(COLLECTIONS, false) != null) {
                b.Collections = decodeList<Collection>(json, COLLECTIONS, typeof(Collection), true);
            }
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            this.factory.encode(obj, typeof(RTPBody), json);

            GetCollectionsMetadataResponse b = (GetCollectionsMetadataResponse)obj;
        
            // A null Collections writes no key at all, which decode then treats like an absent
            // list.
            if(b.Collections != null) {

                json.put(COLLECTIONS, encodeList<Collection>(b.Collections, typeof(Collection)));
            
            }
        
        }
    }
}
