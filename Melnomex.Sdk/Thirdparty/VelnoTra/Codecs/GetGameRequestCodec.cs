#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetGameRequestCodec : CodecSupport
    {
    
        public const string GAME = "game";
    
        public GetGameRequestCodec() : base("getGame", typeof(GetGameRequest))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            GetGameRequest b = (GetGameRequest)obj;
        
            // Read with the flag true, unlike the optional fields elsewhere that are read with
            // false.
            b.Game = json.getString(GAME, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            GetGameRequest b = (GetGameRequest)obj;
        
            // Written without a null check, whatever Game holds.
            json.putString(GAME, b.Game);
        
        }
    }
}
