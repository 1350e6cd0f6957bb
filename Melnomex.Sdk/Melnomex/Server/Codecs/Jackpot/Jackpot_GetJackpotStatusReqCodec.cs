using Melnomex.Server.Util;
using Melnomex.Server.API.Jackpot;

namespace Melnomex.Server.Codecs.Jackpot
{
	public class Jackpot_GetJackpotStatusReqCodec : CodecSupport
	{
		
		public Jackpot_GetJackpotStatusReqCodec ()
			: base ("jackpot.getJackpotStatusReq", typeof (Jackpot_GetJackpotStatusReq))
		{
		}

		/// <summary>
		/// There are no fields to read; only the raw JsonObject is kept.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			Jackpot_GetJackpotStatusReq msg = (Jackpot_GetJackpotStatusReq)obj;
			msg.Json = json;
		}

		/// <summary>
		/// This request has no fields, so nothing is written.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			Jackpot_GetJackpotStatusReq msg = (Jackpot_GetJackpotStatusReq)obj;
		}
	}
}
