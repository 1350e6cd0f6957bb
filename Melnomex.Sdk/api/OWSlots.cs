/*
 * Integer error codes 5301 to 5306 for the OWSLOTS game, held as compile-time constants on an
 * abstract class so they can be used as switch case labels.
 */
namespace Melnomex.API
{
    /// <summary>
    /// Error codes specific to OWSLOTS game.
    /// </summary>
    public abstract class OWSLOTSError
    {
        public const int SAMPLE_ERROR = 5301;

        public const int LEVEL_TOO_LOW = 5302;

        public const int BETPER_INVALID = 5303;

        public const int MACHINE_LOCKED = 5304;

        public const int NO_FREESPINS_AVAILABLE = 5305;

        public const int NO_FREESPINS_AT_BET_LEVEL = 5306;
    }
}
