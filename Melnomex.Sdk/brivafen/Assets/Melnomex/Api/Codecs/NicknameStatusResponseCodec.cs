using Melnomex.Server.Util;
using Melnomex.Server.API;
using System;

namespace Melnomex.Server.Codecs
{
    public class NicknameStatusResponseCodec : CodecSupport
    {
        public static readonly String STATE = "state";

        public NicknameStatusResponseCodec() : base("nicknameStatus", typeof(NicknameStatusResponse)) { }

        public override void decode(JsonObject json, Object obj) {
            NicknameStatusResponse t = (NicknameStatusResponse)obj;
            // .Value throws InvalidOperationException when the lookup yields null, so a missing
            // "state" fails the whole decode.
            t.State = json.getInt(STATE, true).Value;
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            NicknameStatusResponse t = (NicknameStatusResponse)obj;
            json.putInt(STATE, t.State);
        }
    }
}
