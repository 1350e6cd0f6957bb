using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SlotEntryCodec : CodecSupport
	{
		public const string SMID = "smid";
		public const string AID = "aid";
		public const string AID_2 = "aid2";
		public const string GROUP = "group";
		public const string STICKERS = "stickers";
		
		public SlotEntryCodec() : base("slot.entry", typeof(SlotEntry))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SlotEntry targetObject = (SlotEntry) obj;

            // Smid and Aid are read with true and always written. Aid2 and Group are optional and
            // left out when null.
            targetObject.Smid = json.getString(SMID, true);
            targetObject.Aid = json.getString(AID, true);
            targetObject.Aid2 = json.getString(AID_2, false);
            targetObject.Group = json.getString(GROUP, false);
            // When "stickers" is absent or null, Stickers is not assigned and keeps whatever the
            // object already held. Encode leaves it out only if that value is null.
            if (json.has(STICKERS) && json.get(STICKERS, false) != null)
            {
                targetObject.Stickers = decodeList<Sticker>(json, STICKERS, typeof(Sticker), true);
            }
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SlotEntry targetObject = (SlotEntry) obj;

            json.putString(SMID, targetObject.Smid);
            json.putString(AID, targetObject.Aid);
            if (targetObject.Aid2 != null) {
                json.putString(AID_2, targetObject.Aid2);
            }
            if (targetObject.Group != null) {
                json.putString(GROUP, targetObject.Group);
            }
            if (targetObject.Stickers != null) {
                json.put(STICKERS, encodeList<Sticker>(targetObject.Stickers, typeof(Sticker)));
            }
		}
	}
}
