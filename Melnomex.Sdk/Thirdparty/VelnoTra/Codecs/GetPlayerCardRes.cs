#pragma warning disable 109

using System;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class GetPlayerCardResCodec : CodecSupport
    {
    
        public const string TYPE = "type";
    
        public const string CARD = "card";
    
        public GetPlayerCardResCodec() : base("getPlayerCardRes", typeof(GetPlayerCardRes))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            this.factory.decode(json, typeof(RTPBody), obj);
            GetPlayerCardRes b = (GetPlayerCardRes)obj;
        
        
            b.Type = json.getString(TYPE, true);
        
        
        
            // Card is required. Absent or null throws, so a decoded instance never has a null
            // Card.
            if(json.has(CARD) && json.get(CARD, false) != null) {
                // Decoded from the nested "card" object through the factory's PlayerCard codec.
                b.Card = (PlayerCard)getFactory().decode(json.getChild(CARD), typeof(PlayerCard));
            
            } else {
                throw new Exception("Missing required field in encoding: GetPlayerCardRes.Card");
            }
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {
            this.factory.encode(obj, typeof(RTPBody), json);

            GetPlayerCardRes b = (GetPlayerCardRes)obj;
        
            json.putString(TYPE, b.Type);
        
        
            // Encode enforces the same rule and throws when Card is null. By then the base fields
            // and "type" are already in json.
            if(b.Card != null) {
            
                json.put(CARD, getFactory().encode(b.Card, typeof(PlayerCard)));
            
            } else {
                throw new Exception("Property cannot be non-null: GetPlayerCardRes.Card");
            }
        
        }
    }
}
