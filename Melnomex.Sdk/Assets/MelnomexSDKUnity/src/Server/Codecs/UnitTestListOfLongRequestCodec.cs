using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UnitTest_ListOfLongRequestCodec : CodecSupport
    {
        public const string VALUES = "values";
        
        public UnitTest_ListOfLongRequestCodec() : base("test.listOfLongReq", typeof(UnitTest_ListOfLongRequest))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_ListOfLongRequest a = (UnitTest_ListOfLongRequest) obj;

            // A null values entry throws, the same as an absent one.
            if (json.has("values") && json.get("values") != null) {
                // The raw parsed list is kept, and its elements are not converted to long. A value
                // of another type fails this cast with InvalidCastException.
                a.Values = (List<System.Object>) json.get("values");
            }
            else {
                throw new Exception("Missing required value in encoding: UnitTest_ListOfLongRequest.Values");
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_ListOfLongRequest a = (UnitTest_ListOfLongRequest) obj;

            json.put("values", a.Values);
        }
    }
}
