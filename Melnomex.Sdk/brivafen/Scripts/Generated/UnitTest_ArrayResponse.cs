/*
 * A message body of type "test.arrayRes" carrying two separate lists of Game objects.
 */
namespace Melnomex.Server.API {
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// An array response coming to client.
    /// </summary>
    public class UnitTest_ArrayResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "test.arrayRes";

        public UnitTest_ArrayResponse() : 
                base("test.arrayRes") {
        }

        public List<Game> Games1 {
            get;
            set;
        }

        public List<Game> Games2 {
            get;
            set;
        }

        /// <summary>
        /// Both lists go through OWObject.ListToString, Games1 before Games2, with no base text in
        /// front; a null list is passed to ListToString as it is.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Games1=" + OWObject.ListToString(this.Games1));
            s.Append(", Games2=" + OWObject.ListToString(this.Games2));
        }
    }
}
