#pragma warning disable 109

using Melnomex.Server.Util;
using Loader = Melnomex.Server.Util.DecodeLoaderSupport;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
    public class IGTSlotEntryCodec : CodecSupport
    {
    
        public const string SLOT = "slot";
    
        /// <summary>
        /// Both keys serve decode and encode alike, so changing a value changes both directions.
        /// </summary>
        public const string IS_NEW = "isNew";
    
        public IGTSlotEntryCodec() : base("igt_slotEntry", typeof(IGTSlotEntry))
        {
        }
    
        public override void decode(JsonObject json, object obj)
        {
            IGTSlotEntry b = (IGTSlotEntry)obj;
        
            b.Slot = json.getString(SLOT, true);
        
        
            // .Value unwraps the result, so a missing flag is not defaulted to false.
            b.IsNew = json.getBoolean(IS_NEW, true).Value;
        
            b.Json = json;
        }
    
        public override void encode(object obj, JsonObject json)
        {

            IGTSlotEntry b = (IGTSlotEntry)obj;
        
            json.putString(SLOT, b.Slot);
        
        
            // IsNew is always written, since a bool has no null case to skip.
            json.putBoolean(IS_NEW, b.IsNew);
        
        }
    }
}
