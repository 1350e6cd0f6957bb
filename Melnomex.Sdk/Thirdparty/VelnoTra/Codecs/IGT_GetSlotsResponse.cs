#pragma warning disable 109

using System;
using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class IGT_GetSlotsResponseCodec : CodecSupport
    {
    
        public const string SLOTS = "slots";
    
        public IGT_GetSlotsResponseCodec() : base("igt_slots", typeof(IGT_GetSlotsResponse))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            IGT_GetSlotsResponse b = (IGT_GetSlotsResponse)obj;
        
        
        
            // Slots is required. An absent key or a null value throws, unlike the optional lists
            // in other codecs.
            if(json.has(SLOTS) && json.get(SLOTS, false) != null) {
                b.Slots = decodeList<IGTSlotEntry>(json, SLOTS, typeof(IGTSlotEntry), true);
            
            } else {
                throw new Exception("Missing required value in encoding: IGT_GetSlotsResponse.Slots");
            }
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            IGT_GetSlotsResponse b = (IGT_GetSlotsResponse)obj;
        
            // Encode applies the same rule and throws on null instead of omitting the key.
            // Elements go through the IGTSlotEntry codec.
            if(b.Slots != null) {

                json.put(SLOTS, encodeList<IGTSlotEntry>(b.Slots, typeof(IGTSlotEntry)));
            
            } else {
                throw new Exception("Property cannot be non-null: IGT_GetSlotsResponse.Slots");
            }
        
        }
    }
}
