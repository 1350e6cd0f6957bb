using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
/// <summary>
/// Reads and writes no RTPBody fields. The single Event is a nested object handled by the factory's
/// codec for Event.
/// </summary>
public class PostEventRequestCodec : CodecSupport
{
    public const string EVENT = "event";
    
    public PostEventRequestCodec()
        : base("postEvent", typeof(PostEventRequest))
    {
    }
    
    override public void decode(JsonObject json, object obj)
    {

        PostEventRequest x = (PostEventRequest)obj;
        
        // An "event" key holding null is treated as missing and throws, leaving Json unassigned.
        if (json.has(EVENT) && json.get(EVENT, false) != null) {
            x.Event = (Event)getFactory().decode(json.getChild(EVENT), typeof(Event));
        } else {
            throw new Exception("Missing required field in encoding: PostEventRequest.Event");
        }

        x.Json = json;
    }

    override public void encode(object obj, JsonObject json)
    {

        PostEventRequest x = (PostEventRequest)obj;

        if (x.Event != null) {
            json.put(EVENT, getFactory().encode(x.Event, typeof(Event)));
        }else {
            throw new Exception("Property cannot be non-null: PostEventRequest.Event");
        }
    }
}
}
