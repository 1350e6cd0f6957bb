using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_UserJoined : RTPBody
    {
        public const string TYPE = "chat.userJoined";
    
        public Chat_UserJoined (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        /// <summary>
        /// Object-valued, unlike Chat_UserUpdated's string-valued Delta.
        /// </summary>
        public Dictionary<String,Object> Props { get; set; }
        /// <summary>
        /// Nullable; a null prints as "Hist=" with nothing after it.
        /// </summary>
        public bool? Hist { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Props=" + Props);
            s.Append(", Hist=" + Hist);
        }
    }
}
