using System;
using System.Collections.Generic;

namespace Melnomex.Server.API.Chat
{
    public partial class Chat_RoomSummary : OWObject
    {
        public const string TYPE = "chatm.roomSummary";
    
        public Chat_RoomSummary (): base(TYPE)
        {
        }
    
        /// <summary>
        /// A field, not a property, and starts as an empty dictionary, so it is never null unless
        /// reassigned.
        /// </summary>
        public Dictionary<String,Object> Props = new Dictionary<String,Object>();
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Props=" + DictionaryToString<String, Object>(Props));
        }
    }
}
