using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_BooleanResponseCodec : CodecSupport
    {
        /// <summary>
        /// decode and encode spell the key out as a literal, so keep it in step with this constant.
        /// </summary>
        public const string X = "x";
        
        public UnitTest_BooleanResponseCodec() : base("test.booleanRes", typeof(UnitTest_BooleanResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_BooleanResponse a = (UnitTest_BooleanResponse) obj;
            // Same required read as the request codec. Because X is a bool, a false value is still
            // written.
            a.X = (bool) json.getBoolean("x", true);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_BooleanResponse a = (UnitTest_BooleanResponse) obj;

            json.putBoolean("x", a.X);
        }
    }
}
