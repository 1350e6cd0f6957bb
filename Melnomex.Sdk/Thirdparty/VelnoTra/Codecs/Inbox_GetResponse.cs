#pragma warning disable 109

using System;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class Inbox_GetResponseCodec : CodecSupport
    {
    
        public const string RESULTS = "results";
    
        public Inbox_GetResponseCodec() : base("inbox.getRes", typeof(Inbox_GetResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // FetchResults fields are decoded onto the same object before Results.
            this.factory.decode(json, typeof(FetchResults), obj);
            Inbox_GetResponse b = (Inbox_GetResponse)obj;
        
        
        
            // Results is required. An absent key or a null value throws.
            if(json.has(RESULTS) && json.get(RESULTS, false) != null) {
                b.Results = decodeList<Inbox_Message>(json, RESULTS, typeof(Inbox_Message), true);
            
            } else {
                throw new Exception("Missing required value in encoding: Inbox_GetResponse.Results");
            }
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            this.factory.encode(obj, typeof(FetchResults), json);

            Inbox_GetResponse b = (Inbox_GetResponse)obj;
        
            if(b.Results != null) {

                // Each entry is encoded as Inbox_Message. A null Results throws after the
                // FetchResults fields are already in json.
                json.put(RESULTS, encodeList<Inbox_Message>(b.Results, typeof(Inbox_Message)));
            
            } else {
                throw new Exception("Property cannot be non-null: Inbox_GetResponse.Results");
            }
        
        }
    }
}
