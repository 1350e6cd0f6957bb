using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Kudos_AddCodec : CodecSupport
	{
		public const string UID = "uid";
		public const string GAME_NAME = "gameName";
		public const string GAME_TYPE = "gameType";
		public const string TYPE = "type";
		
		public Kudos_AddCodec ()
			: base ("kudos.add", typeof (Kudos_Add))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			// The RTPBody fields are decoded first into the same object.
			factory.decode (json, typeof (RTPBody), obj); 
			
			Kudos_Add msg = (Kudos_Add)obj;
			msg.Uid = json.getString (UID, true);
			msg.GameName = json.getString (GAME_NAME, true);
			msg.GameType = json.getString (GAME_TYPE, true);
			// Type is optional and stays nullable; uid, gameName and gameType are required.
			msg.Type = json.getInt (TYPE, false);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (RTPBody), json); 
			
			Kudos_Add msg = (Kudos_Add)obj;
			json.putString (UID, msg.Uid);
			json.putString (GAME_NAME, msg.GameName);
			json.putString (GAME_TYPE, msg.GameType);
			if (msg.Type != null) {
				json.putInt (TYPE, msg.Type);
			}
		}
	}
}
