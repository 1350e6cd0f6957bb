using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Every field is optional here: decode reads each key with false and encode skips nulls, so an
	/// absent key stays absent after a round trip.
	/// </summary>
	public class Item_InstanceCodec : CodecSupport
	{
		public const string UID = "uid";
		public const string ITEM = "item";
		public const string ITYPE = "itype";
		public const string GID = "gid";
		
		public Item_InstanceCodec ()
			: base ("item.instance", typeof (Item_Instance))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			Item_Instance msg = (Item_Instance)obj;
			msg.Uid = json.getString (UID, false);
			msg.Item = json.getString (ITEM, false);
			msg.Itype = json.getString (ITYPE, false);
			msg.Gid = json.getString (GID, false);
			msg.Json = json;
		}

		/// <summary>
		/// A null property writes no key at all rather than a JSON null.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			Item_Instance msg = (Item_Instance)obj;
			if (msg.Uid != null) {
				json.putString (UID, msg.Uid);
			}
			if (msg.Item != null) {
				json.putString (ITEM, msg.Item);
			}
			if (msg.Itype != null) {
				json.putString (ITYPE, msg.Itype);
			}
			if (msg.Gid != null) {
				json.putString (GID, msg.Gid);
			}
		}
	}
}
