namespace Melnomex.API
{
    /// <summary>
    /// Error codes specific to CASLOTS game.
    /// </summary>
    public abstract class CASLOTSError
    {
        /// <summary>
        /// Same numbers as OWSLOTSError 5301–5305. OWError.CASLOTS in the temp API uses 5601–5605
        /// for these names.
        /// </summary>
        public const int SAMPLE_ERROR = 5301;

        public const int ONE_POWERUP_AT_A_TIME = 5302;

        public const int FREESPINS_ALREADY_IN_PROGRESS = 5303;

        public const int INVALID_POWERUP_TYPE = 5304;

        public const int POWERUP_NOT_FOUND = 5305;
    }
}
