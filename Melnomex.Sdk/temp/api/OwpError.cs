/*
 * Error code tables grouped by service or game in nested classes. Unlike the const tables in
 * Melnomex.API, every value here is a public static int field. Such a field is read at run time
 * rather than copied into callers, can be reassigned, and cannot serve as a switch case label,
 * which requires a constant. To switch on these codes, compare with if statements or use the const
 * classes where the numbers agree.
 */
namespace Melnomex.API.OWError
{
    public class OWP
    {
        /// <summary>
        /// 2000 sits one below HANDLER_ERROR and has no entry in OWPError, so this table spans 2000
        /// to 2027, while OWPError spans 2001 to 2026.
        /// </summary>
        public static int MISSING_ERROR = 2000;
	    public static int HANDLER_ERROR = 2001;
	    public static int RHINO_EXCEPTION = 2002;
	    public static int JAVA_EXCEPTION = 2003;
	    public static int UNKNOWN_OPERATION = 2004;
	    public static int AUTH_REQUIRED = 2005;
	    public static int AUTH_FAILED = 2006;
	    public static int MISSING_FIELD = 2007;
	    public static int LEGACY_EXCEPTION = 2008;
	    public static int MSG_VALIDATION_MISSING_HEADER_FIELD = 2009;
	    public static int PURCHASE_EXCEPTION = 2010;
	    public static int ACCOUNT_LOCKED = 2011;
	    public static int PROFILE_PICTURE_LOCKED = 2012;
	    public static int NICKNAME_LOCKED = 2013;
	    public static int CHAT_LOCKED = 2014;
	    public static int INVALID_USERNAME_PASSWORD = 2015;
	    public static int UNSUPPORTED_CASINO_VERSION = 2016;
	    public static int UNSUPPORTED_GAME_VERSION = 2017;
	    public static int STORE_NOT_IMPLEMENTED = 2018;
	    public static int INVALID_FIELD_VALUE = 2019;
	    public static int MISSING_IMPLEMENTATION = 2020;
	    public static int VALIDATION_FAILED = 2021;
	    public static int LOGIC_ERROR = 2022;
	    public static int MISSING_BANK = 2023;
	    public static int INSUFFICIENT_BALANCE = 2024;
	    public static int USERNAME_ALREADY_USED = 2025;
	    public static int FACEBOOK_TOKEN_INVALID = 2026;
        /// <summary>
        /// 2027 lies past the last OWPError value, 2026.
        /// </summary>
        public static int PURCHASE_ERROR = 2027;
    }

    /// <summary>
    /// Declares no codes. The BINGOError constants in Melnomex.API hold the 6001 to 6011 range.
    /// </summary>
    public class Bingo
    {

    }

    /// <summary>
    /// Same names and values as OWSLOTSError, 5301 to 5306.
    /// </summary>
    public class OWSLOTS
    {
        public static int SAMPLE_ERROR = 5301;
	    public static int LEVEL_TOO_LOW = 5302;
	    public static int BETPER_INVALID = 5303;
	    public static int MACHINE_LOCKED = 5304;
	    public static int NO_FREESPINS_AVAILABLE = 5305;
	    public static int NO_FREESPINS_AT_BET_LEVEL = 5306;
    }

    /// <summary>
    /// Each value here is 300 above the CASLOTSError constant of the same name; for example,
    /// ONE_POWERUP_AT_A_TIME is 5602 here and 5302 there. A received code matches only one of the
    /// two tables.
    /// </summary>
    public class CASLOTS
    {
        public static int SAMPLE_ERROR = 5601;
        public static int ONE_POWERUP_AT_A_TIME = 5602;
        public static int FREESPINS_ALREADY_IN_PROGRESS = 5603;
        public static int INVALID_POWERUP_TYPE = 5604;
        public static int POWERUP_NOT_FOUND = 5605;
    }

    /// <summary>
    /// Values 1001 to 1035 match RTPError one for one.
    /// </summary>
    public class RTP
    {
        public static int INVALID_INITIAL_TOPIC = 1001;
        public static int INVALID_INITIAL_OPERATION = 1002;
        public static int MSG_VALIDATION_MISSING_FIELD = 1003;
        public static int MSG_VALIDATION_MISSING_HEADER = 1004;
        public static int MSG_VALIDATION_MISSING_HEADER_FIELD = 1005;
        public static int MSG_VALIDATION_MISSING_BODY = 1006;
        public static int MSG_VALIDATION_MISSING_BODY_FIELD = 1007;
        public static int MSG_VALIDATION_INVALID_FIELD = 1008;
        public static int MSG_VALIDATION_INVALID_JSON = 1009;
        public static int MSG_VALIDATION_INVALID_HEADER_FIELD = 1010;
        public static int MISSING_FIELD = 1011;
        public static int AUTH_FAILED = 1012;
        public static int AUTH_ALREADY = 1013;
        public static int INVALID_OPERATION = 1014;
        public static int UNKNOWN_OPERATION = 1015;
        public static int WIRETAP_SELF = 1016;
        public static int AUTH_REQUIRED = 1017;
        public static int AUTH_INVALID = 1018;
        public static int ALREADY_SUBSCRIBED = 1019;
        public static int NOT_SUBSCRIBED = 1020;
        public static int OPERATION_FAILED = 1021;
        public static int UNIMPLEMENTED = 1022;
        public static int EXCEPTION_OCCURED = 1023;
        public static int INVALID_RECOVERY_STATE = 1024;
        public static int INVALID_RECOVERY_TOKEN = 1025;
        public static int INVALID_COUNTERPARTY = 1026;
        public static int CONNECT_TIMEOUT = 1027;
        public static int RECOVERY_TIMEOUT = 1028;
        public static int CANT_RECOVER_SELF = 1029;
        public static int RECOVERY_FAILED = 1030;
        public static int CANT_RECOVER_SUBSCRIPTIONS = 1031;
        public static int CANT_LINGER = 1032;
        public static int UNSUPPORTED_VERSION = 1033;
        public static int NOT_PERMITTED = 1034;
        public static int DEPLOY_FAILED = 1035;
        /// <summary>
        /// 1036 to 1038 have no counterpart in RTPError, which ends at 1035.
        /// </summary>
        public static int CONNECTION_NOT_FOUND = 1036;
        public static int ALREADY_ATTACHED = 1037;
        public static int NOT_ATTACHED = 1038;
    }

    /// <summary>
    /// Same names and values as REVERSIError.
    /// </summary>
    public class REVERSI
    {
        public static int MASTER_NOSLAVES = 5001;
        public static int MASTER_VERTICAL_REQUIRED = 5002;
        public static int GAME_NOT_FOUND = 5003;
        public static int INVALID_MASTER_VERTICAL = 5004;
        public static int SLAVE_DEPLOYMENT_FAILED = 5005;
        public static int NOT_JOINED = 5011;
        public static int ALREADY_JOINED = 5012;
        public static int NOT_PRESENT = 5013;
        public static int NOT_NOW = 5014;
        public static int NOT_YOUR_MOVE = 5021;
        public static int INVALID_MOVE = 5022;
        public static int POSITION_OCCUPIED = 5023;
        public static int GAME_ABANDONED = 5024;
    }
}
