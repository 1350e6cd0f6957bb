#pragma warning disable 109

using System;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetPlayerCardReqCodec : CodecSupport
    {
    
        public const string UID = "uid";
    
        public const string GAME = "game";
    
        public const string TYPE = "type";
    
        public GetPlayerCardReqCodec() : base("getPlayerCardReq", typeof(GetPlayerCardReq))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            // RTPBody fields are decoded onto this object before the three strings.
            this.factory.decode(json, typeof(RTPBody), obj);
            GetPlayerCardReq b = (GetPlayerCardReq)obj;
        
        
            // All three fields below are read with the flag true.
            b.Uid = json.getString(UID, true);
        
        
            b.Game = json.getString(GAME, true);
        
        
            b.Type = json.getString(TYPE, true);
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            // Base fields are written first, then uid, game and type, each without a null check.
            this.factory.encode(obj, typeof(RTPBody), json);

            GetPlayerCardReq b = (GetPlayerCardReq)obj;
        
            json.putString(UID, b.Uid);
        
        
            json.putString(GAME, b.Game);
        
        
            json.putString(TYPE, b.Type);
        
        }
    }
}
