using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_CreateRoom : RTPBody
    {
        /// <summary>
        /// Uses the "chatm." prefix, shared with listRooms, rooms, roomCreated and roomSummary, not
        /// "chat.".
        /// </summary>
        public const string TYPE = "chatm.createRoom";
    
        public Chat_CreateRoom (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        /// <summary>
        /// Both dictionaries are null until set.
        /// </summary>
        public Dictionary<String,Object> Props { get; set; }
        public Dictionary<String,Object> Settings { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Props=" + Props);
            s.Append(", Settings=" + Settings);
        }
    }
}
