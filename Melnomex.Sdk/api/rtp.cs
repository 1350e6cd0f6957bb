/*
 * Integer error codes 1001 to 1035 for the RTP layer. They cover initial handshake checks,
 * validation of message header, body and JSON, authentication, subscriptions, connection recovery
 * and deployment. The OWError.RTP class repeats these values one for one and adds 1036 to 1038, so
 * the two tables agree only up to 1035.
 */
namespace Melnomex.API
{
    public abstract class RTPError
    {
        public const int INVALID_INITIAL_TOPIC = 1001;

        public const int INVALID_INITIAL_OPERATION = 1002;

        public const int MSG_VALIDATION_MISSING_FIELD = 1003;

        public const int MSG_VALIDATION_MISSING_HEADER = 1004;

        public const int MSG_VALIDATION_MISSING_HEADER_FIELD = 1005;

        public const int MSG_VALIDATION_MISSING_BODY = 1006;

        public const int MSG_VALIDATION_MISSING_BODY_FIELD = 1007;

        public const int MSG_VALIDATION_INVALID_FIELD = 1008;

        public const int MSG_VALIDATION_INVALID_JSON = 1009;

        public const int MSG_VALIDATION_INVALID_HEADER_FIELD = 1010;

        /// <summary>
        /// MISSING_FIELD and AUTH_FAILED also exist in OWPError as 2007 and 2006. The same name
        /// therefore means a different number depending on which class is referenced, so a check
        /// must use the table matching the code's source.
        /// </summary>
        public const int MISSING_FIELD = 1011;

        public const int AUTH_FAILED = 1012;

        public const int AUTH_ALREADY = 1013;

        public const int INVALID_OPERATION = 1014;

        public const int UNKNOWN_OPERATION = 1015;

        public const int WIRETAP_SELF = 1016;

        public const int AUTH_REQUIRED = 1017;

        public const int AUTH_INVALID = 1018;

        public const int ALREADY_SUBSCRIBED = 1019;

        public const int NOT_SUBSCRIBED = 1020;

        public const int OPERATION_FAILED = 1021;

        public const int UNIMPLEMENTED = 1022;

        public const int EXCEPTION_OCCURED = 1023;

        public const int INVALID_RECOVERY_STATE = 1024;

        public const int INVALID_RECOVERY_TOKEN = 1025;

        public const int INVALID_COUNTERPARTY = 1026;

        public const int CONNECT_TIMEOUT = 1027;

        public const int RECOVERY_TIMEOUT = 1028;

        public const int CANT_RECOVER_SELF = 1029;

        public const int RECOVERY_FAILED = 1030;

        public const int CANT_RECOVER_SUBSCRIPTIONS = 1031;

        public const int CANT_LINGER = 1032;

        public const int UNSUPPORTED_VERSION = 1033;

        public const int NOT_PERMITTED = 1034;

        public const int DEPLOY_FAILED = 1035;
    }
}
