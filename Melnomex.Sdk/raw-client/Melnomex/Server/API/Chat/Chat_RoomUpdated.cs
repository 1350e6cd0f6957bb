using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_RoomUpdated : RTPBody
    {
        public const string TYPE = "chat.roomUpdated";
    
        public Chat_RoomUpdated (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Delta holds string values only; it is null until set.
        /// </summary>
        public Dictionary<String,String> Delta { get; set; }
    
        /// <summary>
        /// Base fields are written before Delta.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Delta=" + DictionaryToString<String, String>(Delta));
        }
    }
}
