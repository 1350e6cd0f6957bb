/*
 * String-valued constants for game ids, promotion types, power-up ids, store item types and player
 * card sizes. Each kind has its own class, so a parameter typed with that class accepts only that
 * kind of value. Every class follows the same pattern: a private string set by the constructor,
 * returned by ToString, and a set of public static instances. None overrides Equals or ==, so two
 * instances built from the same string compare unequal by reference. Comparing ToString results
 * compares the underlying strings.
 */
namespace Melnomex.API
{
    public class GAME
    {
        private string _val;

        /// <summary>
        /// The constructor is public, so callers can build values outside the listed set. ToString
        /// then returns whatever string was passed, including null.
        /// </summary>
        public GAME(string val)
        {
            _val = val;
        }

        public override string ToString()
        {
            return _val;
        }

        public static GAME OWSL = new GAME("owsl");
        public static GAME TEST = new GAME("test");
        public static GAME GLO = new GAME("glo");
        public static GAME LEVEL_UP_BONUS = new GAME("level_up_bonus");
        public static GAME SKY = new GAME("sky");
    }

    public class PROMO_TYPE
    {
        private string _val;

        public PROMO_TYPE(string val)
        {
            _val = val;
        }

        public override string ToString()
        {
            return _val;
        }

        public static PROMO_TYPE FRIENDS_LIST = new PROMO_TYPE("friends_list");
        public static PROMO_TYPE MSG_INBOX = new PROMO_TYPE("msg_inbox");
        public static PROMO_TYPE COUNTDOWNS = new PROMO_TYPE("countdowns");
        public static PROMO_TYPE LEADERBOARD = new PROMO_TYPE("leaderboard");
        public static PROMO_TYPE GIFTING = new PROMO_TYPE("gifting");
        public static PROMO_TYPE PIN_TROPHIES = new PROMO_TYPE("pin_trophies");
    }

    public class PUP_ID
    {
        private string _val;

        public PUP_ID(string val)
        {
            _val = val;
        }

        public override string ToString()
        {
            return _val;
        }

        /// <summary>
        /// The strings cb and xpb match the middle segment of the sky:pup-... CURRENCY strings, for
        /// example sky:pup-cb-50-30s.
        /// </summary>
        public static PUP_ID COIN_BONUS = new PUP_ID("cb");
        public static PUP_ID XP_BONUS = new PUP_ID("xpb");
    }

    public class STORE_ITEM_TYPE
    {
        private string _val;

        public STORE_ITEM_TYPE(string val)
        {
            _val = val;
        }

        public override string ToString()
        {
            return _val;
        }

        public static STORE_ITEM_TYPE COINS = new STORE_ITEM_TYPE("coins");
        public static STORE_ITEM_TYPE GOODIE = new STORE_ITEM_TYPE("goodie");
        public static STORE_ITEM_TYPE BOOST = new STORE_ITEM_TYPE("boost");
    }

    public class PLAYER_CARD_TYPE
    {
        private string _val;

        public PLAYER_CARD_TYPE(string val)
        {
            _val = val;
        }

        public override string ToString()
        {
            return _val;
        }

        public static PLAYER_CARD_TYPE SMALL = new PLAYER_CARD_TYPE("S");
        public static PLAYER_CARD_TYPE LARGE = new PLAYER_CARD_TYPE("L");
    }
}
