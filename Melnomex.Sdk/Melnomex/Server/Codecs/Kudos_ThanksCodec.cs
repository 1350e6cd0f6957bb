using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Kudos_ThanksCodec : CodecSupport
	{
		public const string MESSAGE = "message";
		public const string GAME_NAME = "gameName";
		public const string GAME_TYPE = "gameType";
		public const string UIDS = "uids";
		public const string TYPE = "type";
		
		public Kudos_ThanksCodec ()
			: base ("kudos.thanks", typeof (Kudos_Thanks))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (RTPBody), obj); 
			
			Kudos_Thanks msg = (Kudos_Thanks)obj;
			msg.Message = json.getString (MESSAGE, true);
			msg.GameName = json.getString (GAME_NAME, true);
			msg.GameType = json.getString (GAME_TYPE, true);
			// uids is optional and must arrive as a List<object>; any other shape makes the cast
			// throw.
			if (json.has (UIDS) && json.get (UIDS, false) != null) {
				msg.Uids = (System.Collections.Generic.List <object>)json.get (UIDS, false);
			}
			// Type is optional and stays nullable; message and the game strings are required.
			msg.Type = json.getInt (TYPE, false);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (RTPBody), json); 
			
			Kudos_Thanks msg = (Kudos_Thanks)obj;
			json.putString (MESSAGE, msg.Message);
			json.putString (GAME_NAME, msg.GameName);
			json.putString (GAME_TYPE, msg.GameType);
			if (msg.Uids != null) {
				// Uids is put as the raw list, with no per-element encoding.
				json.put (UIDS, msg.Uids);
			}
			if (msg.Type != null) {
				json.putInt (TYPE, msg.Type);
			}
		}
	}
}
