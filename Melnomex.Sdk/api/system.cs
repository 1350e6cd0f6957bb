namespace Melnomex.API
{
    /// <summary>
    /// Error codes for the SYSTEM service.
    /// </summary>
    public abstract class SYSTEMError
    {
        /// <summary>
        /// This is the only SYSTEM code. No other class here uses the 4000 range.
        /// </summary>
        public const int INVALID_CID = 4001;
    }
}
