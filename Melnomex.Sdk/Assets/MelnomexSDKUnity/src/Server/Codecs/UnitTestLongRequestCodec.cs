using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_LongRequestCodec : CodecSupport
    {
        /// <summary>
        /// The methods use literals, not these constants, so a renamed key must be changed in both
        /// places.
        /// </summary>
        public const string X = "x";
        public const string FLAG = "flag";
        
        public UnitTest_LongRequestCodec() : base("test.longReq", typeof(UnitTest_LongRequest))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_LongRequest a = (UnitTest_LongRequest) obj;
            // Both fields are nullable and read with false. encode writes each key only when its
            // field has a value.
            a.X = (System.Nullable<long>) json.getLong("x", false);
            a.Flag = (System.Nullable<long>) json.getLong("flag", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_LongRequest a = (UnitTest_LongRequest) obj;

            if (a.X != null) {
                json.putLong("x", a.X);
            }
            if (a.Flag != null) {
                json.putLong("flag", a.Flag);
            }
        }
    }
}
