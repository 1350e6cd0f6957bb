using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_IntRequestCodec : CodecSupport
    {
        /// <summary>
        /// The methods use string literals, not these constants, so renaming a key means changing
        /// both places.
        /// </summary>
        public const string X = "x";
        public const string FLAG = "flag";
        
        public UnitTest_IntRequestCodec() : base("test.intReq", typeof(UnitTest_IntRequest))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_IntRequest a = (UnitTest_IntRequest) obj;
            // Both fields are nullable and read with false. encode leaves a key out whenever its
            // field is null.
            a.X = (System.Nullable<int>) json.getInt("x", false);
            a.Flag = (System.Nullable<int>) json.getInt("flag", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_IntRequest a = (UnitTest_IntRequest) obj;

            if (a.X != null) {
                json.putInt("x", a.X);
            }
            if (a.Flag != null) {
                json.putInt("flag", a.Flag);
            }
        }
    }
}
