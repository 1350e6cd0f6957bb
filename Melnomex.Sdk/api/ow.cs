namespace Melnomex.API
{
    /// <summary>
    /// Defines error codes specific to PRIMITIVE service.<br/>
    /// <br/>
    /// 2001. Unexpected error occured in message handler. <br/>
    /// 2002. Rhino Exception. <br/>
    /// 2003. Caught Java exception. <br/>
    /// 2004. Operation not supported. <br/>
    /// 2005. Authentication required. <br/>
    /// 2006. Authentication failed due to unknown reason. <br/>
    /// 2007. Required field is missing from JSON message. <br/>
    /// 2008. Auth failed due to use of a legacy connection protocol. <br/>
    /// 2009. Message validation failed because a header required property is missing. <br/>
    /// 2010. Error occured while processing purchase. <br/>
    /// 2011. Account of this player is locked. <br/>
    /// 2012. User profile picture update has been locked. <br/>
    /// 2013. User nickname update has been locked. <br/>
    /// 2014. Player is chat-locked. <br/>
    /// 2015. Login failed due to invalid Nickname or Password. <br/>
    /// 2016. Unsupported Casino Version<br/>
    /// 2017. Unsupported Game Version<br/>
    /// 2018. Store method not implemented, perstore functionality<br/>
    /// 2019. Field contains an invalid value<br/>
    /// 2020. Missing Implementation<br/>
    /// 2021. Validation failed<br/>
	/// 2022. Logic error<br/>
	/// 2023. Missing banks<br/>
    /// 2024. Insufficient funds to transfer<br/>
    /// 2025. Username in use by another user<br/>
    /// 2026. The Facebook Token was invalid.
    /// </summary>
    public abstract class OWPError
    {
        /// <summary>
        /// Numbers match the summary list one for one, 2001 to 2026. Add a summary line for each
        /// new code.
        /// </summary>
        public const int HANDLER_ERROR = 2001;

        public const int RHINO_EXCEPTION = 2002;

        public const int JAVA_EXCEPTION = 2003;

        public const int UNKNOWN_OPERATION = 2004;

        public const int AUTH_REQUIRED = 2005;

        public const int AUTH_FAILED = 2006;

        public const int MISSING_FIELD = 2007;

        public const int LEGACY_EXCEPTION = 2008;

        /// <summary>
        /// RTPError also has a MSG_VALIDATION_MISSING_HEADER_FIELD, as 1005. Only the value tells
        /// which layer reported it.
        /// </summary>
        public const int MSG_VALIDATION_MISSING_HEADER_FIELD = 2009;

        public const int PURCHASE_EXCEPTION = 2010;

        public const int ACCOUNT_LOCKED = 2011;

        public const int PROFILE_PICTURE_LOCKED = 2012;

        public const int NICKNAME_LOCKED = 2013;

        public const int CHAT_LOCKED = 2014;

        public const int INVALID_USERNAME_PASSWORD = 2015;

        public const int UNSUPPORTED_CASINO_VERSION = 2016;

        public const int UNSUPPORTED_GAME_VERSION = 2017;
	
		public const int STORE_NOT_IMPLEMENTED = 2018;

        public const int INVALID_FIELD_VALUE = 2019;

        public const int MISSING_IMPLEMENTATION = 2020;

        public const int VALIDATION_FAILED = 2021;

        public const int LOGIC_ERROR = 2022;
	
		public const int MISSING_BANK = 2023;
		
		public const int INSUFFICIENT_BALANCE = 2024;

        public const int USERNAME_ALREADY_USED = 2025;

	    /// <summary>
	    /// OWError.OWP in the temp API also defines 2000 (MISSING_ERROR) and 2027 (PURCHASE_ERROR),
	    /// which have no match in this class.
	    /// </summary>
	    public const int FACEBOOK_TOKEN_INVALID = 2026;
    }
}
