/*
 * A message body of type "sky.saveTutorialProgressRes" whose only content is the Results
 * dictionary.
 */
namespace Melnomex.Server.API.Sky {
    using System.Collections.Generic;
    using System.Text;
    using Melnomex.Server.API;

    public class Sky_saveTutorialProgressRes : Melnomex.Server.API.OWBody {
        public const string TYPE = "sky.saveTutorialProgressRes";

        public Sky_saveTutorialProgressRes() : 
                base("sky.saveTutorialProgressRes") {
        }

        public Dictionary<string, object> Results {
            get;
            set;
        }

        /// <summary>
        /// The dictionary is concatenated directly, so the output shows its ToString text rather
        /// than its entries, and shows nothing after the equals sign when Results is null.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Results=" + this.Results);
        }
    }
}
