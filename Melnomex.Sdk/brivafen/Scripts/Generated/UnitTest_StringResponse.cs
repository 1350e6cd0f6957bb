namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// A response back with a long parameter to test the proper behavior of var-length string encoders.
    /// </summary>
    public class UnitTest_StringResponse : Melnomex.Server.API.OWBody {
        /// <summary>
        /// TYPE must match the base constructor string "test.stringRes".
        /// </summary>
        public const string TYPE = "test.stringRes";

        public UnitTest_StringResponse() : 
                base("test.stringRes") {
        }

        public string I {
            get;
            set;
        }

        public string J {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            // Both strings are appended without truncation; a null prints as empty.
            s.Append(", I=" + this.I);
            s.Append(", J=" + this.J);
        }
    }
}
