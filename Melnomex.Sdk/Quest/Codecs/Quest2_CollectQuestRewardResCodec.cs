using System;

using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs.Quest {
	public class Quest2_CollectQuestRewardResCodec : CodecSupport {
	
		public const string REWARD = "reward";

		public Quest2_CollectQuestRewardResCodec() : base("quest2.collectQuestRewardRes", typeof(Quest2_CollectQuestRewardRes)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			Quest2_CollectQuestRewardRes collectQuestRewardRes = (Quest2_CollectQuestRewardRes) obj;
			// Reward is optional. Decode passes false, and encode below leaves the "reward" key
			// out entirely when the value is null.
			collectQuestRewardRes.Reward = json.getString(REWARD, false);
			collectQuestRewardRes.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			Quest2_CollectQuestRewardRes collectQuestRewardRes = (Quest2_CollectQuestRewardRes) obj;
			if (collectQuestRewardRes.Reward != null)
			{
				json.putString(REWARD, collectQuestRewardRes.Reward);
			}
		}
	}
}
