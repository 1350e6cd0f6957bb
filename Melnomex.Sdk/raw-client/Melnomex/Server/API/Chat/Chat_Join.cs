using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Join : RTPBody
    {
        public const string TYPE = "chat.join";
    
        public Chat_Join (): base(TYPE)
        {
        }
    
        public Dictionary<String,Object> Props { get; set; }
        /// <summary>
        /// Nullable so an absent value differs from 0; a null prints as "MaxRecent=" with no
        /// number.
        /// </summary>
        public int? MaxRecent { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Props=" + Props);
            s.Append(", MaxRecent=" + MaxRecent);
        }
    }
}
