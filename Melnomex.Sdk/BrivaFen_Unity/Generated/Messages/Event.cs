using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class Event : OWObject {
        public const string TYPE = "event";

        public Event() : base("event") {

        }
        
        public string EventType { get; set; }
        
        public string UserId { get; set; }
        
        public string SessionId { get; set; }
        
        /// <summary>
        /// Nullable, so an unset Timestamp prints as "Timestamp=" with nothing after.
        /// </summary>
        public long? Timestamp { get; set; }
        
        public Dictionary<string, object> Props { get; set; }
        
        /// <summary>
        /// Unlike the RTPBody messages, no base call precedes these entries.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", EventType=" + EventType);
s.Append(", UserId=" + UserId);
s.Append(", SessionId=" + SessionId);
s.Append(", Timestamp=" + Timestamp);
s.Append(", Props=" + Props);
        }
    }

}
