using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_ListOfIntRequestCodec : CodecSupport
    {
        public const string VALUES = "values";
        
        public UnitTest_ListOfIntRequestCodec() : base("test.listOfIntReq", typeof(UnitTest_ListOfIntRequest))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_ListOfIntRequest a = (UnitTest_ListOfIntRequest) obj;

            // A key that holds null throws just as a missing key does.
            if (json.has("values") && json.get("values") != null) {
                // The parsed list is stored as it is, with its elements not converted to int. A
                // value that is not a List<object> fails this cast with InvalidCastException.
                a.Values = (List<System.Object>) json.get("values");
            }
            else {
                throw new Exception("Missing required value in encoding: UnitTest_ListOfIntRequest.Values");
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_ListOfIntRequest a = (UnitTest_ListOfIntRequest) obj;

            json.put("values", a.Values);
        }
    }
}
