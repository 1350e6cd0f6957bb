using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Rooms : RTPBody
    {
        public const string TYPE = "chatm.rooms";
    
        public Chat_Rooms (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Values are Chat_RoomSummary objects, each with its own Props that starts empty.
        /// </summary>
        public Dictionary<String,Chat_RoomSummary> Rooms { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Rooms=" + DictionaryToString<String, Chat_RoomSummary>(Rooms));
        }
    }
}
