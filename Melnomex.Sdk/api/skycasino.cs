namespace Melnomex.API
{
    /// <summary>
    /// Error codes specific to OWSKYCASINO game.
    /// </summary>
    public abstract class SKYCASINOError
    {
        /// <summary>
        /// Same names as CASLOTSError, moved to the 5400s. SAMPLE_ERROR 5401 pairs with 5301 there.
        /// </summary>
        public const int SAMPLE_ERROR = 5401;

        public const int ONE_POWERUP_AT_A_TIME = 5402;

        public const int FREESPINS_ALREADY_IN_PROGRESS = 5403;

        public const int INVALID_POWERUP_TYPE = 5404;

        public const int POWERUP_NOT_FOUND = 5405;
    }
}
