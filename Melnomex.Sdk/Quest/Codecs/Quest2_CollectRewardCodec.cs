using System;

using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs.Quest {
	public class Quest2_CollectRewardCodec : CodecSupport {
	
		public const string QUEST_ID = "qid";
		public const string GOAL_IDX = "idx";

		public Quest2_CollectRewardCodec() : base("quest2.collectReward", typeof(Quest2_CollectReward)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			Quest2_CollectReward collectReward = (Quest2_CollectReward) obj;
			collectReward.QuestId = json.getString(QUEST_ID, true);
			// getInt yields a nullable int, and .Value throws InvalidOperationException when it is
			// null. A decoded request therefore always carries a goal index, which is not
			// range-checked here.
			collectReward.GoalIdx = json.getInt(GOAL_IDX, true).Value;
			collectReward.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			Quest2_CollectReward collectReward = (Quest2_CollectReward) obj;
			json.putString(QUEST_ID, collectReward.QuestId);
			json.putInt(GOAL_IDX, collectReward.GoalIdx);
		}
	}
}
