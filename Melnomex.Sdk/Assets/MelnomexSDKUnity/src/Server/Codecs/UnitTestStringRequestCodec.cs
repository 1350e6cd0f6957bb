using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_StringRequestCodec : CodecSupport
    {
        public const string I = "i";
        public const string J = "j";
        
        public UnitTest_StringRequestCodec() : base("test.stringReq", typeof(UnitTest_StringRequest))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_StringRequest a = (UnitTest_StringRequest) obj;
            a.I = (string) json.getString("i", true);
            a.J = (string) json.getString("j", false);

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_StringRequest a = (UnitTest_StringRequest) obj;

            json.putString("i", a.I);
            if (a.J != null) {
                json.putString("j", a.J);
            }
        }
    }
}
