/*
 * Integer error codes for the POKER game in three bands: 7001 to 7005 for master and deployment
 * failures, 7011 to 7014 for joining and presence, and 7021 to 7030 for moves, seats and betting.
 * Names shared with REVERSIError carry values exactly 2000 higher here.
 */
namespace Melnomex.API
{
    /// <summary>
    /// Error messages specific to POKER game.
    /// </summary>
    public abstract class POKERError
    {
        public const int MASTER_NOSLAVES = 7001;

        public const int MASTER_VERTICAL_REQUIRED = 7002;

        public const int GAME_NOT_FOUND = 7003;

        public const int INVALID_MASTER_VERTICAL = 7004;

        public const int SLAVE_DEPLOYMENT_FAILED = 7005;

        public const int NOT_JOINED = 7011;

        public const int ALREADY_JOINED = 7012;

        public const int NOT_PRESENT = 7013;

        public const int NOT_NOW = 7014;

        public const int NOT_YOUR_MOVE = 7021;

        public const int INVALID_MOVE = 7022;

        public const int POSITION_OCCUPIED = 7023;

        /// <summary>
        /// Codes from here to 7030 have no counterpart in REVERSIError.
        /// </summary>
        public const int NO_AVAILABLE_SEATS = 7024;
        public const int INVALID_SEAT_NO = 7025;
        public const int ALREADY_SEATED = 7026;
        public const int NOT_SEATED = 7027;
        public const int NOT_A_PLAYER = 7028;
        public const int ROUND_ENDED = 7029;
        public const int RAISE_TOO_SMALL = 7030;

    }
}
