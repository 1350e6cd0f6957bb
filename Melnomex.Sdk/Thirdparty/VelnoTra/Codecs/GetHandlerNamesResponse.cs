#pragma warning disable 109

using System;
using System.Collections.Generic;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetHandlerNamesResponseCodec : CodecSupport
    {
    
        public const string NAMES = "names";
    
        public GetHandlerNamesResponseCodec() : base("handlerNames", typeof(GetHandlerNamesResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetHandlerNamesResponse b = (GetHandlerNamesResponse)obj;
        
        
        
        
            // Names is required. A missing key or a null value throws instead of leaving Names
            // unset.
            if(json.has(NAMES) && json.get(NAMES, false) != null) {
        
                // The stored value is used as it is. If it is not a List<object>, the cast throws
                // InvalidCastException.
                b.Names = (List<object>)json.get(NAMES, false);
        
            } else {
                throw new Exception("Missing required value in encoding: GetHandlerNamesResponse.Names");
            }
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetHandlerNamesResponse b = (GetHandlerNamesResponse)obj;
        
                json.put(NAMES, b.Names);
        
        }
    }
}
