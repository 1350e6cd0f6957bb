using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_UserUpdated : RTPBody
    {
        public const string TYPE = "chat.userUpdated";
    
        public Chat_UserUpdated (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        /// <summary>
        /// String values only; the same value type Chat_UpdateUser carries in Props.
        /// </summary>
        public Dictionary<String,String> Delta { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Delta=" + DictionaryToString<String, String>(Delta));
        }
    }
}
