using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_ListOfIntResponseCodec : CodecSupport
    {
        public const string VALUES = "values";
        
        public UnitTest_ListOfIntResponseCodec() : base("test.listOfIntRes", typeof(UnitTest_ListOfIntResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_ListOfIntResponse a = (UnitTest_ListOfIntResponse) obj;

            // A values key holding null counts as missing and throws.
            if (json.has("values") && json.get("values") != null) {
                // Elements are taken exactly as parsed, with no conversion to int. Any other
                // collection type fails the cast with InvalidCastException.
                a.Values = (List<System.Object>) json.get("values");
            }
            else {
                throw new Exception("Missing required value in encoding: UnitTest_ListOfIntResponse.Values");
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_ListOfIntResponse a = (UnitTest_ListOfIntResponse) obj;

            json.put("values", a.Values);
        }
    }
}
