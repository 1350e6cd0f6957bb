using System;
using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.Jackpot;

namespace Melnomex.Server.Codecs.Jackpot
{
	public class Jackpot_GetJackpotStatusResCodec : CodecSupport
	{
		public const string JACKPOTS = "jackpots";
		
		public Jackpot_GetJackpotStatusResCodec ()
			: base ("jackpot.getJackpotStatusRes", typeof (Jackpot_GetJackpotStatusRes))
		{
		}

		public override void decode (JsonObject json, object obj)
		{
			Jackpot_GetJackpotStatusRes msg = (Jackpot_GetJackpotStatusRes)obj;
			// An empty jackpots list passes; only a missing or null value throws.
			if (json.has (JACKPOTS) && json.get (JACKPOTS, false) != null) {
				msg.Jackpots = decodeList <Jackpot_JackpotDef> (json, JACKPOTS, typeof (Jackpot_JackpotDef), true);
			} else {
				throw new Exception ("Missing required value in encoding: Jackpot_GetJackpotStatusRes.Jackpots");
			}
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			Jackpot_GetJackpotStatusRes msg = (Jackpot_GetJackpotStatusRes)obj;
			// A null list throws instead of producing a body without the required key.
			if (msg.Jackpots != null) {
				json.put (JACKPOTS, encodeList <Jackpot_JackpotDef> (msg.Jackpots, typeof (Jackpot_JackpotDef)));
			} else {
				throw new Exception ("Property cannot be non-null: Jackpot_GetJackpotStatusRes.Jackpots");
			}
		}
	}
}
