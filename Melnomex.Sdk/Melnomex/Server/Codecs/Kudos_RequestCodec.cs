using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Kudos_RequestCodec : CodecSupport
	{
		public const string UID = "uid";
		public const string WIN = "win";
		public const string XP_REWARD = "xpReward";
		public const string COINS_REWARD = "coinsReward";
		public const string GAME_NAME = "gameName";
		public const string GAME_TYPE = "gameType";
		public const string VIEW_TIME = "viewTime";
		
		public Kudos_RequestCodec ()
			: base ("kudos.request", typeof (Kudos_Request))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (RTPBody), obj); 
			
			// Win, xpReward and coinsReward are optional and nullable; uid, the game strings and
			// viewTime are required.
			Kudos_Request msg = (Kudos_Request)obj;
			msg.Uid = json.getString (UID, true);
			msg.Win = json.getInt (WIN, false);
			msg.XpReward = json.getInt (XP_REWARD, false);
			msg.CoinsReward = json.getInt (COINS_REWARD, false);
			msg.GameName = json.getString (GAME_NAME, true);
			msg.GameType = json.getString (GAME_TYPE, true);
			// ViewTime is the only required number, so .Value throws if it is absent.
			msg.ViewTime = json.getInt (VIEW_TIME, true).Value;
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (RTPBody), json); 
			
			// This mirrors decode: the optional ints are skipped when null, while the required
			// strings and ViewTime are always written.
			Kudos_Request msg = (Kudos_Request)obj;
			json.putString (UID, msg.Uid);
			if (msg.Win != null) {
				json.putInt (WIN, msg.Win);
			}
			if (msg.XpReward != null) {
				json.putInt (XP_REWARD, msg.XpReward);
			}
			if (msg.CoinsReward != null) {
				json.putInt (COINS_REWARD, msg.CoinsReward);
			}
			json.putString (GAME_NAME, msg.GameName);
			json.putString (GAME_TYPE, msg.GameType);
			json.putInt (VIEW_TIME, msg.ViewTime);
		}
	}
}
