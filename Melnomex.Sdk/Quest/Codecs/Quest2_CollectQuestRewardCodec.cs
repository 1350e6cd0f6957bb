using System;

using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs.Quest {
	public class Quest2_CollectQuestRewardCodec : CodecSupport {
	
		public const string QUEST_ID = "qid";

		public Quest2_CollectQuestRewardCodec() : base("quest2.collectQuestReward", typeof(Quest2_CollectQuestReward)) {
		}

		/// <summary>
		/// Json is assigned only after QuestId is read, so if that read throws, the object's Json
		/// is left as it was.
		/// </summary>
		public override void decode(JsonObject json, System.Object obj) {
			Quest2_CollectQuestReward collectQuestReward = (Quest2_CollectQuestReward) obj;
			collectQuestReward.QuestId = json.getString(QUEST_ID, true);
			collectQuestReward.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			Quest2_CollectQuestReward collectQuestReward = (Quest2_CollectQuestReward) obj;
			// The id is written unconditionally, matching the required flag used when decoding.
			json.putString(QUEST_ID, collectQuestReward.QuestId);
		}
	}
}
