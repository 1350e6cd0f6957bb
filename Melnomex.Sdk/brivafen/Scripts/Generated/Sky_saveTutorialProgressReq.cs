/*
 * A message body of type "sky.saveTutorialProgressReq" with two strings, T and M, and a dictionary
 * P; it derives from OWBody, and its ParamString does not call the base.
 */
namespace Melnomex.Server.API.Sky {
    using System.Collections.Generic;
    using System.Text;
    using Melnomex.Server.API;

    public class Sky_saveTutorialProgressReq : Melnomex.Server.API.OWBody {
        public const string TYPE = "sky.saveTutorialProgressReq";

        public Sky_saveTutorialProgressReq() : 
                base("sky.saveTutorialProgressReq") {
        }

        public string T {
            get;
            set;
        }

        public string M {
            get;
            set;
        }

        public Dictionary<string, object> P {
            get;
            set;
        }

        /// <summary>
        /// T and M print as their values, while P prints as the dictionary's ToString text.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", T=" + this.T);
            s.Append(", M=" + this.M);
            s.Append(", P=" + this.P);
        }
    }
}
