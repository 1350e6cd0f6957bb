namespace Melnomex.Server.API {
    using System.Text;

    /// <summary>
    /// TYPE must equal the "sky.ml" string given to the base constructor.
    /// </summary>
    public class SKY_MaxLine : Melnomex.Server.API.OWObject {
        public const string TYPE = "sky.ml";

        public SKY_MaxLine() : 
                base("sky.ml") {
        }

        /// <summary>
        /// Line and Level are plain ints: an unset value reads 0 and prints as 0.
        /// </summary>
        public int Line {
            get;
            set;
        }

        public int Level {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Line=" + this.Line);
            s.Append(", Level=" + this.Level);
        }
    }
}
