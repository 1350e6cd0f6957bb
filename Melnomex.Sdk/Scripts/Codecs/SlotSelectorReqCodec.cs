using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SlotSelectorReqCodec : CodecSupport
	{
		
		/// <summary>
		/// The request has no fields. Decode only keeps the source JSON, and encode writes nothing.
		/// </summary>
		public SlotSelectorReqCodec() : base("selector.getSlotEntries", typeof(SlotSelectorReq))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SlotSelectorReq targetObject = (SlotSelectorReq) obj;
            
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SlotSelectorReq targetObject = (SlotSelectorReq) obj;
		}
	}
}
