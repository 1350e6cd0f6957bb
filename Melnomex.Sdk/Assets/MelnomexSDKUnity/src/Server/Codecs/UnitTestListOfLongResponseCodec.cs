using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_ListOfLongResponseCodec : CodecSupport
    {
        public const string VALUES = "values";
        
        public UnitTest_ListOfLongResponseCodec() : base("test.listOfLongRes", typeof(UnitTest_ListOfLongResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_ListOfLongResponse a = (UnitTest_ListOfLongResponse) obj;

            // values must be present and non-null, or decode throws before Json is set.
            if (json.has("values") && json.get("values") != null) {
                // Elements keep whatever type the parser produced, with no conversion to long. A
                // non-List<object> value throws InvalidCastException.
                a.Values = (List<System.Object>) json.get("values");
            }
            else {
                throw new Exception("Missing required value in encoding: UnitTest_ListOfLongResponse.Values");
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_ListOfLongResponse a = (UnitTest_ListOfLongResponse) obj;

            json.put("values", a.Values);
        }
    }
}
