using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SlotSelectorResCodec : CodecSupport
	{
		public const string LIST = "list";
		
		public SlotSelectorResCodec() : base("selector.slotEntries", typeof(SlotSelectorRes))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SlotSelectorRes targetObject = (SlotSelectorRes) obj;
            
            // An absent or null "list" leaves List unassigned instead of throwing, and a null List
            // is left out on encode. Each element is a SlotEntry.
            if (json.has(LIST) && json.get(LIST, false) != null)
            {
                targetObject.List = decodeList<SlotEntry>(json, LIST, typeof(SlotEntry), true);
            }
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SlotSelectorRes targetObject = (SlotSelectorRes) obj;

            if (targetObject.List != null) {
                json.put(LIST, encodeList<SlotEntry>(targetObject.List, typeof(SlotEntry)));
            }
		}
	}
}
