#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class Inbox_GameInviteCodec : CodecSupport
    {
    
        /// <summary>
        /// Each constant is the key for both decode and encode, so changing a value changes both
        /// directions.
        /// </summary>
        public const string G = "g";
    
        public const string GMID = "gmid";
    
        public const string GID = "gid";
    
        public const string CP = "cp";
    
        public const string COPY = "copy";
    
        public Inbox_GameInviteCodec() : base("inbox.gi", typeof(Inbox_GameInvite))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // Inbox_Message fields come first. The five strings below are all read with the flag
            // true.
            this.factory.decode(json, typeof(Inbox_Message), obj);
            Inbox_GameInvite b = (Inbox_GameInvite)obj;
        
            b.G = json.getString(G, true);
        
            b.Gmid = json.getString(GMID, true);
        
            b.Gid = json.getString(GID, true);
        
            b.Cp = json.getString(CP, true);
        
            b.Copy = json.getString(COPY, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            this.factory.encode(obj, typeof(Inbox_Message), json);

            Inbox_GameInvite b = (Inbox_GameInvite)obj;
        
            // All five fields are written without null checks, in the same order as decode.
            json.putString(G, b.G);
        
        
            json.putString(GMID, b.Gmid);
        
        
            json.putString(GID, b.Gid);
        
        
            json.putString(CP, b.Cp);
        
        
            json.putString(COPY, b.Copy);
        
        }
    }
}
