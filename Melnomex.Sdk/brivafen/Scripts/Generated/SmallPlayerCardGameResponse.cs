/*
 * A message body of type "getSmallPlayerCardGameRes" holding a ProfilePicture string, four
 * nullable ints for level and points, and Uid and Game strings; unlike
 * SmallPlayerCardCasinoResponse it has no Nickname.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class SmallPlayerCardGameResponse : Melnomex.Server.API.OWBody {
        public const string TYPE = "getSmallPlayerCardGameRes";

        public SmallPlayerCardGameResponse() : 
                base("getSmallPlayerCardGameRes") {
        }

        public string ProfilePicture {
            get;
            set;
        }

        public Nullable<int> XpLevel {
            get;
            set;
        }

        /// <summary>
        /// XpPoints, PointsCurrentLevel and PointsNextLevel are each nullable and set separately;
        /// this class keeps no relation between them.
        /// </summary>
        public Nullable<int> XpPoints {
            get;
            set;
        }

        public Nullable<int> PointsCurrentLevel {
            get;
            set;
        }

        public Nullable<int> PointsNextLevel {
            get;
            set;
        }

        public string Uid {
            get;
            set;
        }

        public string Game {
            get;
            set;
        }

        /// <summary>
        /// With XpLevel 4, XpPoints 120, PointsCurrentLevel 100 and PointsNextLevel 200, the
        /// numeric part reads ", XpLevel=4, XpPoints=120, PointsCurrentLevel=100,
        /// PointsNextLevel=200".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", ProfilePicture=" + this.ProfilePicture);
            s.Append(", XpLevel=" + this.XpLevel);
            s.Append(", XpPoints=" + this.XpPoints);
            s.Append(", PointsCurrentLevel=" + this.PointsCurrentLevel);
            s.Append(", PointsNextLevel=" + this.PointsNextLevel);
            s.Append(", Uid=" + this.Uid);
            s.Append(", Game=" + this.Game);
        }
    }
}
