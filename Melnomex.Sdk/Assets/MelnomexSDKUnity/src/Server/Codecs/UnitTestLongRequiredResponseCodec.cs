using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_LongRequiredResponseCodec : CodecSupport
    {
        public const string X = "x";
        
        public UnitTest_LongRequiredResponseCodec() : base("test.longRequiredRes", typeof(UnitTest_LongRequiredResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_LongRequiredResponse a = (UnitTest_LongRequiredResponse) obj;
            // X is a plain long here, unlike UnitTest_LongResponse. It is read with true and
            // always written.
            a.X = (long) json.getLong("x", true);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_LongRequiredResponse a = (UnitTest_LongRequiredResponse) obj;

            json.putLong("x", a.X);
        }
    }
}
