/*
 * Integer error codes 3001 to 3007 for the presence service, covering operation, identifier,
 * connection and friendship failures.
 */
namespace Melnomex.API
{
    public abstract class PRESENCEError
    {
        public const int UNKNOWN_PRESENCE_OPERATION = 3001;

        public const int INVALID_UID_AND_CID = 3002;

        public const int ALREADY_CONNECTED = 3003;

        public const int NOT_CONNECTED = 3004;

        public const int NOT_FRIENDS = 3005;

        public const int FRIENDS_NOT_LOADED = 3006;

        public const int XXX = 3007;
    }
}
