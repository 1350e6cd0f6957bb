using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_IntResponseCodec : CodecSupport
    {
        public const string X = "x";
        
        public UnitTest_IntResponseCodec() : base("test.intRes", typeof(UnitTest_IntResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_IntResponse a = (UnitTest_IntResponse) obj;
            // X stays nullable and is read with false. Encode omits x when X is null, which is
            // what separates this codec from the required variant.
            a.X = (System.Nullable<int>) json.getInt("x", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_IntResponse a = (UnitTest_IntResponse) obj;

            if (a.X != null) {
                json.putInt("x", a.X);
            }
        }
    }
}
