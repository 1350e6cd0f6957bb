using System;

using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs.Quest {
	public class Quest2_CollectRewardResCodec : CodecSupport {
	
		public const string REWARD = "reward";

		public Quest2_CollectRewardResCodec() : base("quest2.collectRewardRes", typeof(Quest2_CollectRewardRes)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			Quest2_CollectRewardRes collectRewardRes = (Quest2_CollectRewardRes) obj;
			collectRewardRes.Reward = json.getString(REWARD, false);
			collectRewardRes.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			Quest2_CollectRewardRes collectRewardRes = (Quest2_CollectRewardRes) obj;
			// This has the same shape as the quest-level reward response. A null Reward means no
			// "reward" key is sent, and decode accepts its absence.
			if (collectRewardRes.Reward != null)
			{
				json.putString(REWARD, collectRewardRes.Reward);
			}
		}
	}
}
