/*
 * Integer error codes for the REVERSI game in three bands: 5001 to 5005, 5011 to 5014 and 5021 to
 * 5024. The first two bands and the first three codes of the third share names with POKERError,
 * whose values are 2000 higher.
 */
namespace Melnomex.API
{
    /// <summary>
    /// Error messages specific to REVERSI game.
    /// </summary>
    public abstract class REVERSIError
    {
        public const int MASTER_NOSLAVES = 5001;

        public const int MASTER_VERTICAL_REQUIRED = 5002;

        public const int GAME_NOT_FOUND = 5003;

        public const int INVALID_MASTER_VERTICAL = 5004;

        public const int SLAVE_DEPLOYMENT_FAILED = 5005;

        public const int NOT_JOINED = 5011;

        public const int ALREADY_JOINED = 5012;

        public const int NOT_PRESENT = 5013;

        public const int NOT_NOW = 5014;

        public const int NOT_YOUR_MOVE = 5021;

        public const int INVALID_MOVE = 5022;

        public const int POSITION_OCCUPIED = 5023;

        public const int GAME_ABANDONED = 5024;
    }
}
