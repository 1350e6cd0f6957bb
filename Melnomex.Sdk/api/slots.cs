/*
 * Holds a single error code, 5201, for the SLOTS game.
 */
namespace Melnomex.API
{
    public abstract class SLOTSError
    {
        public const int SAMPLE_ERROR = 5201;
    }
}
