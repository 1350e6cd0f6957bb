using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_BooleanRequestCodec : CodecSupport
    {
        /// <summary>
        /// The methods below use string literals rather than this constant, so renaming the key
        /// means changing both.
        /// </summary>
        public const string X = "x";
        
        public UnitTest_BooleanRequestCodec() : base("test.booleanReq", typeof(UnitTest_BooleanRequest))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_BooleanRequest a = (UnitTest_BooleanRequest) obj;
            // Read with true, as the required fields in these codecs are. X is a plain bool, so
            // encode always writes it.
            a.X = (bool) json.getBoolean("x", true);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_BooleanRequest a = (UnitTest_BooleanRequest) obj;

            json.putBoolean("x", a.X);
        }
    }
}
