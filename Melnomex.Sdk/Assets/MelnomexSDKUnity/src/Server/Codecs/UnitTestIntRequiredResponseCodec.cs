using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_IntRequiredResponseCodec : CodecSupport
    {
        public const string X = "x";
        
        /// <summary>
        /// decode and encode cast obj to UnitTest_IntRequiredResponse, so any other type throws
        /// InvalidCastException.
        /// </summary>
        public UnitTest_IntRequiredResponseCodec() : base("test.intRequiredRes", typeof(UnitTest_IntRequiredResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_IntRequiredResponse a = (UnitTest_IntRequiredResponse) obj;
            // Unlike UnitTest_IntResponse, X here is a plain int. Encode always writes x, and
            // decode reads it with true.
            a.X = (int) json.getInt("x", true);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_IntRequiredResponse a = (UnitTest_IntRequiredResponse) obj;

            json.putInt("x", a.X);
        }
    }
}
