using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Room : OWObject
    {
        /// <summary>
        /// Type string "chat.roomDetail" differs from "chat.room" used by Chat_GetRoomResults.
        /// </summary>
        public const string TYPE = "chat.roomDetail";
    
        public Chat_Room (): base(TYPE)
        {
        }
    
        public string Cid { get; set; }
        /// <summary>
        /// Props values are strings here, while Chat_RoomSummary and Chat_CreateRoom use Object
        /// values.
        /// </summary>
        public Dictionary<String,String> Props { get; set; }
        public Dictionary<String,Chat_User> Users { get; set; }
        public Dictionary<String,Object> Settings { get; set; }
        public Dictionary<String,Object> Stats { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Cid=" + Cid);
            s.Append(", Props=" + DictionaryToString<String, String>(Props));
            s.Append(", Users=" + DictionaryToString<String, Chat_User>(Users));
            s.Append(", Settings=" + Settings);
            s.Append(", Stats=" + Stats);
        }
    }
}
