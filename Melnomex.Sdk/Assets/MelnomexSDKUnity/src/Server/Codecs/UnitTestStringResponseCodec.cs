using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_StringResponseCodec : CodecSupport
    {
        public const string I = "i";
        public const string J = "j";
        
        public UnitTest_StringResponseCodec() : base("test.stringRes", typeof(UnitTest_StringResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_StringResponse a = (UnitTest_StringResponse) obj;
            // Mirrors the request codec. i is read as required and always passed to putString,
            // while j is optional and omitted when null.
            a.I = (string) json.getString("i", true);
            a.J = (string) json.getString("j", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_StringResponse a = (UnitTest_StringResponse) obj;

            json.putString("i", a.I);
            if (a.J != null) {
                json.putString("j", a.J);
            }
        }
    }
}
