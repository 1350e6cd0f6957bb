using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Codec = Melnomex.Server.Util.CodecSupport;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Codec to encode and decode messages that are sent and received over the message bus.
    /// </summary>
    public class UnitTest_ArrayRequestCodec : Codec
    {
        /// <summary>
        /// Uses the message name "test.arrayReq". The request has no fields of its own.
        /// </summary>
        public UnitTest_ArrayRequestCodec() : base("test.arrayReq", typeof(UnitTest_ArrayRequest))
        {
        }

        public override void decode(JsonObject json, Object obj)
        {
            UnitTest_ArrayRequest instance = (UnitTest_ArrayRequest) obj;
            instance.Json = json;
        }

        /// <summary>
        /// Writes no keys. The cast throws InvalidCastException for any other type.
        /// </summary>
        public override void encode(Object obj, JsonObject json)
        {
            UnitTest_ArrayRequest instance = (UnitTest_ArrayRequest) obj;
        }
    }
}
