/*
 * Integer error codes for the BINGO game, numbered 6001 to 6011 without gaps. Because they are
 * const, each value is copied into calling assemblies at compile time, so renumbering one means
 * rebuilding every assembly that uses it.
 */
namespace Melnomex.API
{
    /// <summary>
    /// Error codes specific to BINGO game.
    /// </summary>
    public abstract class BINGOError
    {
        public const int SLAVE_DEPLOYMENT_FAILED = 6001;

        public const int UNAUTHENTICATED_REQUEST = 6002;

        public const int UNKNOWN_REQUEST = 6003;

        public const int UNKNOWN_LOCATION = 6004;

        public const int NO_MESSAGE = 6005;

        public const int INVALID_CARD_NUMBER = 6006;

        public const int CARD_BUY_FORBIDDEN = 6007;

        public const int NOT_ENOUGH_MONEY = 6008;

        public const int ROOM_NOT_AVAILABLE = 6009;

        public const int ROOM_FULL = 6010;

        public const int BINGO_ERROR = 6011;
    }
}
