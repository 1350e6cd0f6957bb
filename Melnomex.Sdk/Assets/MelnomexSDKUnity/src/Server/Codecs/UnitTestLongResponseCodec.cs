using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_LongResponseCodec : CodecSupport
    {
        public const string X = "x";
        
        public UnitTest_LongResponseCodec() : base("test.longRes", typeof(UnitTest_LongResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_LongResponse a = (UnitTest_LongResponse) obj;
            // X stays nullable and is read with false. encode drops x when X is null, which is
            // what distinguishes this from the required variant.
            a.X = (System.Nullable<long>) json.getLong("x", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_LongResponse a = (UnitTest_LongResponse) obj;

            if (a.X != null) {
                json.putLong("x", a.X);
            }
        }
    }
}
