using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Kudos_ThanksReplyCodec : CodecSupport
	{
		public const string MESSAGE = "message";
		public const string FROM = "from";
		public const string XP_REWARD = "xpReward";
		public const string COINS_REWARD = "coinsReward";
		public const string VIEW_TIME = "viewTime";
		public const string TYPE = "type";
		
		public Kudos_ThanksReplyCodec ()
			: base ("kudos.thanks.reply", typeof (Kudos_ThanksReply))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (RTPBody), obj); 
			
			Kudos_ThanksReply msg = (Kudos_ThanksReply)obj;
			msg.Message = json.getString (MESSAGE, true);
			msg.From = json.getString (FROM, true);
			// Unlike Kudos_Request, viewTime is optional here and kept nullable, like both rewards
			// and type.
			msg.XpReward = json.getInt (XP_REWARD, false);
			msg.CoinsReward = json.getInt (COINS_REWARD, false);
			msg.ViewTime = json.getInt (VIEW_TIME, false);
			msg.Type = json.getInt (TYPE, false);
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (RTPBody), json); 
			
			// Message and from are always written; the four ints only when they are set.
			Kudos_ThanksReply msg = (Kudos_ThanksReply)obj;
			json.putString (MESSAGE, msg.Message);
			json.putString (FROM, msg.From);
			if (msg.XpReward != null) {
				json.putInt (XP_REWARD, msg.XpReward);
			}
			if (msg.CoinsReward != null) {
				json.putInt (COINS_REWARD, msg.CoinsReward);
			}
			if (msg.ViewTime != null) {
				json.putInt (VIEW_TIME, msg.ViewTime);
			}
			if (msg.Type != null) {
				json.putInt (TYPE, msg.Type);
			}
		}
	}
}
