using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_MessageCodec : CodecSupport
	{
		public const string ID = "_id";
		public const string T = "t";
		public const string U = "u";
		public const string READ = "read";
		public const string PROPS = "props";
		
		public Inbox_MessageCodec ()
			: base ("inbox.message", typeof (Inbox_Message))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			Inbox_Message msg = (Inbox_Message)obj;
			// Id is required and nested: the _id child is decoded on its own through the OID
			// codec.
			if (json.has (ID) && json.get (ID, false) != null) {
				msg.Id = (OID)getFactory ().decode (json.getChild (ID), typeof (OID));
			} else {
				throw new Exception ("Missing required field in encoding: Inbox_Message.Id");
			}
			msg.T = json.getString (T, true);
			msg.U = json.getString (U, false);
			msg.Read = json.getBoolean (READ, false);
			// props must arrive as a Dictionary<string, object>, or this cast throws.
			msg.Props = (System.Collections.Generic.Dictionary <string, object>)json.get (PROPS, false);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			Inbox_Message msg = (Inbox_Message)obj;
			// A null Id throws here, because decode rejects a message without _id.
			if (msg.Id != null) {
				json.put (ID, getFactory ().encode (msg.Id, typeof (OID)));
			} else {
				throw new Exception ("Property cannot be non-null: Inbox_Message.Id");
			}
			json.putString (T, msg.T);
			if (msg.U != null) {
				json.putString (U, msg.U);
			}
			if (msg.Read != null) {
				json.putBoolean (READ, msg.Read);
			}
			// Props is written even when null, unlike U and Read.
			json.put (PROPS, msg.Props);
		}
	}
}
