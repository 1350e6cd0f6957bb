using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_UpdateUser : RTPBody
    {
        public const string TYPE = "chat.updateUser";
    
        public Chat_UpdateUser (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        /// <summary>
        /// String-valued, matching the Delta type in Chat_UserUpdated; both are null until set.
        /// </summary>
        public Dictionary<String,String> Props { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Props=" + DictionaryToString<String, String>(Props));
        }
    }
}
