#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Only "itype" is read with the flag true. "item" and "gid" are read with false and are
    /// written only when non-null.
    /// </summary>
    public class GetItemInstancesReqCodec : CodecSupport
    {
    
        public const string ITEM = "item";
    
        public const string ITYPE = "itype";
    
        public const string GID = "gid";
    
        public GetItemInstancesReqCodec() : base("getItemInstancesReq", typeof(GetItemInstancesReq))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetItemInstancesReq b = (GetItemInstancesReq)obj;
        
        
            b.Item = json.getString(ITEM, false);
        
        
            b.Itype = json.getString(ITYPE, true);
        
        
            b.Gid = json.getString(GID, false);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetItemInstancesReq b = (GetItemInstancesReq)obj;
        
            // A null Item leaves no key in the output rather than a null entry. The same applies
            // to Gid below.
            if(b.Item != null) {
                json.putString(ITEM, b.Item);
            }
        
        
            // Itype is written unconditionally.
            json.putString(ITYPE, b.Itype);
        
        
            if(b.Gid != null) {
                json.putString(GID, b.Gid);
            }
        
        }
    }
}
