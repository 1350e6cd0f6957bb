using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API {
    public class FBTestUsersResponse : OWBody {
        public const string TYPE = "testUsersRes";

        public FBTestUsersResponse() : base("testUsersRes") {

        }
        
        public List<FBTestUser> Users { get; set; }
        
        /// <summary>
        /// OWObject.ListToString is used because List.ToString would print only the type name.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Users=" + OWObject.ListToString(Users));
        }
    }

}
