/*
 * Abstract RTPBody base for player-card messages. Each subclass passes its own type string to the
 * constructor. ParamString first runs the RTPBody version, then appends the shared identity and XP
 * fields in a fixed order. PlayerCardLarge calls this ParamString before adding its own fields.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// PlayerCard (abstract class)
	public abstract class PlayerCard : RTPBody
	{
		/// <summary>
		/// TYPE is not passed to base here, because each subclass supplies its own string;
		/// PlayerCardLarge, for example, passes "playerCardLarge".
		/// </summary>
		public const string TYPE = "playerCard";
		public PlayerCard(string _t) : base (_t) {}

        public string Nickname { get; set; }
        public string ProfilePicture { get; set; }
        public string Uid { get; set; }
        public string Game { get; set; }

        /// <summary>
        /// The four XP fields are nullable, so an unset one concatenates as empty: a card with only
        /// XpLevel 5 logs ", XpLevel=5, XpPoints=, ...".
        /// </summary>
        public int? XpLevel { get; set; }
        public int? XpPoints { get; set; }
		public int? PointsCurrentLevel { get; set; }
		public int? PointsNextLevel { get; set; }

        public override void ParamString(StringBuilder s)
        {
            base.ParamString(s);
            s.Append(", Nickname=" + Nickname);
            s.Append(", ProfilePicture=" + ProfilePicture);
            s.Append(", Uid=" + Uid);
            s.Append(", Game=" + Game);
            s.Append(", XpLevel=" + XpLevel);
            s.Append(", XpPoints=" + XpPoints);
            s.Append(", PointsCurrentLevel=" + PointsCurrentLevel);
            s.Append(", PointsNextLevel=" + PointsNextLevel);
        }
	}
}
