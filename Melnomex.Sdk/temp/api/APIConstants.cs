namespace Melnomex.API {
/** Types of events that are sent to analytics service by client-side.<br/>
VALUE: client:btn_click <br/>
VALUE: client:win_open <br/>
VALUE: client:win_closed <br/>
VALUE: client:setting_changed <br/>
VALUE: client:error <br/>
VALUE: tutorial:step <br/>
VALUE: client:lobby_accessed <br/> */
public class CLIENT_EVENT {
    private string _val;

    /// <summary>
    /// The constructor is public, so callers can build values beyond the listed ones. The string is
    /// kept exactly as given, null included.
    /// </summary>
    public CLIENT_EVENT(string val)
    {
        _val = val; 
    }

    /// <summary>
    /// ToString returns the stored string, so BTN_CLICK prints as client:btn_click.
    /// </summary>
    public override string ToString() {
        return _val;
    }

    /// <summary>
    /// Equals is not overridden, so two instances built from the same string compare unequal.
    /// Compare ToString() results, or use these shared fields.
    /// </summary>
    public static CLIENT_EVENT BTN_CLICK = new CLIENT_EVENT("client:btn_click"); 
    public static CLIENT_EVENT WINDOW_OPEN = new CLIENT_EVENT("client:win_open"); 
    public static CLIENT_EVENT WINDOW_CLOSED = new CLIENT_EVENT("client:win_closed"); 
    public static CLIENT_EVENT SETTING_CHANGED = new CLIENT_EVENT("client:setting_changed"); 
    public static CLIENT_EVENT ERROR = new CLIENT_EVENT("client:error"); 
    /// <summary>
    /// TUTORIAL_STEP is the only value without the client: prefix.
    /// </summary>
    public static CLIENT_EVENT TUTORIAL_STEP = new CLIENT_EVENT("tutorial:step"); 
    public static CLIENT_EVENT LOBBY_ACCESSED = new CLIENT_EVENT("client:lobby_accessed"); 
}

/** Generic class to be used as parameter type constant for parameters that accept strings specifying currency.<br/>
VALUE: usd <br/>
VALUE: eur <br/>
VALUE: cad <br/>
VALUE: coin <br/>
VALUE: xp <br/>
VALUE: owsl:xp <br/>
VALUE: sky:pup-cb-50-30s <br/>
VALUE: sky:pup-cb-50-60s <br/>
VALUE: sky:pup-cb-100-30s <br/>
VALUE: sky:pup-cb-100-60s <br/>
VALUE: sky:pup-cb-200-30s <br/>
VALUE: sky:pup-cb-200-60s <br/>
VALUE: sky:pup-xpb-50-30s <br/>
VALUE: sky:pup-xpb-50-60s <br/>
VALUE: sky:pup-xpb-100-30s <br/>
VALUE: sky:pup-xpb-100-60s <br/>
VALUE: sky:pup-xpb-200-30s <br/>
VALUE: sky:pup-xpb-200-60s <br/>
VALUE: sky:xp <br/> */
public class CURRENCY {
    private string _val;

    public CURRENCY(string val)
    {
        _val = val; 
    }

    public override string ToString() {
        return _val;
    }

    /// <summary>
    /// Field names are the value upper-cased, with ':' and '-' turned into '_'. For example,
    /// sky:pup-cb-50-30s becomes SKY_PUP_CB_50_30S.
    /// </summary>
    public static CURRENCY USD = new CURRENCY("usd"); 
    public static CURRENCY EUR = new CURRENCY("eur"); 
    public static CURRENCY CAD = new CURRENCY("cad"); 
    public static CURRENCY COIN = new CURRENCY("coin"); 
    public static CURRENCY XP = new CURRENCY("xp"); 
    public static CURRENCY OWSL_XP = new CURRENCY("owsl:xp"); 
    /// <summary>
    /// The cb and xpb segments match PUP_ID.COIN_BONUS and PUP_ID.XP_BONUS. The sky and owsl
    /// prefixes match GAME.SKY and GAME.OWSL.
    /// </summary>
    public static CURRENCY SKY_PUP_CB_50_30S = new CURRENCY("sky:pup-cb-50-30s"); 
    public static CURRENCY SKY_PUP_CB_50_60S = new CURRENCY("sky:pup-cb-50-60s"); 
    public static CURRENCY SKY_PUP_CB_100_30S = new CURRENCY("sky:pup-cb-100-30s"); 
    public static CURRENCY SKY_PUP_CB_100_60S = new CURRENCY("sky:pup-cb-100-60s"); 
    public static CURRENCY SKY_PUP_CB_200_30S = new CURRENCY("sky:pup-cb-200-30s"); 
    public static CURRENCY SKY_PUP_CB_200_60S = new CURRENCY("sky:pup-cb-200-60s"); 
    public static CURRENCY SKY_PUP_XPB_50_30S = new CURRENCY("sky:pup-xpb-50-30s"); 
    public static CURRENCY SKY_PUP_XPB_50_60S = new CURRENCY("sky:pup-xpb-50-60s"); 
    public static CURRENCY SKY_PUP_XPB_100_30S = new CURRENCY("sky:pup-xpb-100-30s"); 
    public static CURRENCY SKY_PUP_XPB_100_60S = new CURRENCY("sky:pup-xpb-100-60s"); 
    public static CURRENCY SKY_PUP_XPB_200_30S = new CURRENCY("sky:pup-xpb-200-30s"); 
    public static CURRENCY SKY_PUP_XPB_200_60S = new CURRENCY("sky:pup-xpb-200-60s"); 
    public static CURRENCY SKY_XP = new CURRENCY("sky:xp"); 
}
} // namespace
