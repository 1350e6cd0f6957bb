#pragma warning disable 109

using System;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Gid and Language are read with the flag true and always written. Country and Type are read
    /// with false and written only when non-null.
    /// </summary>
    public class GetMessageBundleCodec : CodecSupport
    {
    
        public const string GID = "gid";
            
        public const string LANGUAGE = "language";
            
        public const string COUNTRY = "country";
        
        public const string TYPE = "type";
    
        public GetMessageBundleCodec() : base("mb.get", typeof(GetMessageBundle))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetMessageBundle b = (GetMessageBundle)obj;
        
            b.Gid = json.getString(GID, true);
        
        
            b.Language = json.getString(LANGUAGE, true);
        
        
            // Read with the flag false, the same as Type below.
            b.Country = json.getString(COUNTRY, false);
        
            b.Type = json.getString(TYPE, false);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetMessageBundle b = (GetMessageBundle)obj;

            json.putString(GID, b.Gid);
            
            
            json.putString(LANGUAGE, b.Language);
            

            
            // Skipping null keeps the key out of the output instead of writing a null value.
            if(b.Country != null) {
                json.putString(COUNTRY, b.Country);
            }
            
            if(b.Type != null) {
                json.putString(TYPE, b.Type);
            }
            
        }
    }
}
