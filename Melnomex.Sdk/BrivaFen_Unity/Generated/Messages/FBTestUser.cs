using System.Text;

namespace Melnomex.Server.API {
    public class FBTestUser : OWObject {
        public const string TYPE = "testUser";

        public FBTestUser() : base("testUser") {

        }
        
        public string Id { get; set; }
        
        public string AccessToken { get; set; }
        
        public string LoginUrl { get; set; }
        
        public string Name { get; set; }
        
        /// <summary>
        /// AccessToken shows only as *** when set and blank when null; Id, LoginUrl and Name print
        /// as they are.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Id=" + Id);
s.Append(", AccessToken=" + (AccessToken == null ? "" : "***"));
s.Append(", LoginUrl=" + LoginUrl);
s.Append(", Name=" + Name);
        }
    }

}
