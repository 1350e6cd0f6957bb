namespace Melnomex.API
{
    /// <summary>
    /// Error messages specific to VPOKER game
    /// </summary>
    public abstract class VPOKERError
    {
        /// <summary>
        /// VPOKER owns the 5100s, between REVERSI's 5000s and SLOTS' 5200s.
        /// </summary>
        public const int SAMPLE_ERROR = 5101;
    }
}
