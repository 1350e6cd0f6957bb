using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Nested payload object, used as the element type of FB_GetEnabledStoriesRes.Stories.
    /// </summary>
    public class FB_Story : OWObject {
        public const string TYPE = "fb.story";

        public FB_Story() : base("fb.story") {

        }
        
        public string Action { get; set; }
        
        public string Object { get; set; }
        
        public string ObjectId { get; set; }
        
        public override void ParamString(StringBuilder s) {
            s.Append(", Action=" + Action);
s.Append(", Object=" + Object);
s.Append(", ObjectId=" + ObjectId);
        }
    }

}
