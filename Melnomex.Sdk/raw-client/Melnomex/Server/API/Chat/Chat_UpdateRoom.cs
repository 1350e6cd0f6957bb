using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_UpdateRoom : RTPBody
    {
        public const string TYPE = "chat.updateRoom";
    
        public Chat_UpdateRoom (): base(TYPE)
        {
        }
    
        /// <summary>
        /// String-valued, like the Delta in Chat_RoomUpdated; null until set.
        /// </summary>
        public Dictionary<String,String> Props { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Props=" + DictionaryToString<String, String>(Props));
        }
    }
}
