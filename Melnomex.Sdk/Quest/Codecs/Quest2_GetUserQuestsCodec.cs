using System;

using Melnomex.Server.API.Quest;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs.Quest {
	/// <summary>
	/// This request has no fields. Encode writes nothing, and decode keeps only the raw JSON.
	/// </summary>
	public class Quest2_GetUserQuestsCodec : CodecSupport {

		public Quest2_GetUserQuestsCodec() : base("quest2.getUserQuests", typeof(Quest2_GetUserQuests)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			Quest2_GetUserQuests getUserQuests = (Quest2_GetUserQuests) obj;
			getUserQuests.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			Quest2_GetUserQuests getUserQuests = (Quest2_GetUserQuests) obj;
		}
	}
}
