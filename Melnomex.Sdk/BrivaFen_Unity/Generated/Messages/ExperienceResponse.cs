using System.Text;

namespace Melnomex.Server.API {
    public class ExperienceResponse : OWBody {
        public const string TYPE = "experienceRes";

        public ExperienceResponse() : base("experienceRes") {

        }
        
        /// <summary>
        /// All four counters are nullable; an unset value stays null rather than defaulting to 0.
        /// </summary>
        public int? XpLevel { get; set; }
        
        public int? XpPoints { get; set; }
        
        public int? PointsCurrentLevel { get; set; }
        
        public int? PointsNextLevel { get; set; }
        
        /// <summary>
        /// Null counters print empty, e.g. ", XpLevel=, XpPoints=42".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", XpLevel=" + XpLevel);
s.Append(", XpPoints=" + XpPoints);
s.Append(", PointsCurrentLevel=" + PointsCurrentLevel);
s.Append(", PointsNextLevel=" + PointsNextLevel);
        }
    }

}
