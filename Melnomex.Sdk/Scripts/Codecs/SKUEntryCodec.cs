using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Maps SKUEntry to and from JSON. Id, Name, Bundle, Details, Game, GameLevel and
	/// IsPaidWithMoney are always written on encode. Every other field is left out when it is null
	/// or has no value.
	/// </summary>
	public class SKUEntryCodec : CodecSupport
	{
		public const string ID = "_id";
		public const string NAME = "name";
		public const string CATEGORY = "category";
		public const string BUNDLE = "bundle";
		public const string BUNDLES_OWNED = "bundlesOwned";
		public const string DETAILS = "details";
		public const string GAME = "game";
		public const string GAME_LEVEL = "gameLevel";
		public const string IS_PAID_WITH_MONEY = "isPaidWithMoney";
		public const string REAL_MONEY_PRICE = "realMoneyPrice";
		public const string REAL_MONEY_CURRENCY = "realMoneyCurrency";
		public const string PROMOTIONAL_PRICE = "promotionalPrice";
		public const string COINS_NUMBER = "coinsNumber";
		public const string CALL_TO_ACTION = "callToAction";
		public const string CALL_TO_ACTION_TEXT = "callToActionText";
		public const string CALL_TO_ACTION_TEXT_2 = "callToActionText2";
		public const string CALL_TO_ACTION_IMAGE_ID = "callToActionImageId";
		public const string DISPLAY_IMAGE_ID = "displayImageId";
		public const string APPLE_PRODUCT_I_D = "appleProductID";
		public const string GOOGLE_PLAY_PRODUCT_I_D = "googlePlayProductID";
		public const string FACEBOOK_PRODUCT_I_D = "facebookProductID";
		public const string AMAZON_PRODUCT_I_D = "amazonProductID";
		
		public SKUEntryCodec() : base("storeItem", typeof(SKUEntry))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SKUEntry targetObject = (SKUEntry) obj;
            
            // Id, Name, Bundle and Game are read with true and always written. Category and the
            // other strings use false and are written only when non-null.
            targetObject.Id = json.getString(ID, true);
            targetObject.Name = json.getString(NAME, true);
            targetObject.Category = json.getString(CATEGORY, false);
            targetObject.Bundle = json.getString(BUNDLE, true);
            targetObject.BundlesOwned = json.getInt(BUNDLES_OWNED, false);
            // The cast throws InvalidCastException if the value under "details" is not a
            // Dictionary<string, object>. A null value casts to null.
            targetObject.Details = (Dictionary<string, object>) json.get(DETAILS, false);
            targetObject.Game = json.getString(GAME, true);
            // GameLevel and IsPaidWithMoney are non-nullable, so .Value throws
            // InvalidOperationException if the getter returns null, and decoding stops there.
            targetObject.GameLevel = json.getInt(GAME_LEVEL, true).Value;
            targetObject.IsPaidWithMoney = json.getBoolean(IS_PAID_WITH_MONEY, true).Value;
            targetObject.RealMoneyPrice = json.getInt(REAL_MONEY_PRICE, false);
            targetObject.RealMoneyCurrency = json.getString(REAL_MONEY_CURRENCY, false);
            targetObject.PromotionalPrice = json.getInt(PROMOTIONAL_PRICE, false);
            targetObject.CoinsNumber = json.getInt(COINS_NUMBER, false);
            targetObject.CallToAction = json.getBoolean(CALL_TO_ACTION, false);
            targetObject.CallToActionText = json.getString(CALL_TO_ACTION_TEXT, false);
            targetObject.CallToActionText2 = json.getString(CALL_TO_ACTION_TEXT_2, false);
            targetObject.CallToActionImageId = json.getString(CALL_TO_ACTION_IMAGE_ID, false);
            targetObject.DisplayImageId = json.getString(DISPLAY_IMAGE_ID, false);
            targetObject.AppleProductID = json.getString(APPLE_PRODUCT_I_D, false);
            targetObject.GooglePlayProductID = json.getString(GOOGLE_PLAY_PRODUCT_I_D, false);
            targetObject.FacebookProductID = json.getString(FACEBOOK_PRODUCT_I_D, false);
            targetObject.AmazonProductID = json.getString(AMAZON_PRODUCT_I_D, false);
            // Reached only if every earlier read and cast succeeded, so a failed decode leaves
            // Json unset.
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SKUEntry targetObject = (SKUEntry) obj;

            json.putString(ID, targetObject.Id);
            json.putString(NAME, targetObject.Name);
            if (targetObject.Category != null) {
                json.putString(CATEGORY, targetObject.Category);
            }
            json.putString(BUNDLE, targetObject.Bundle);
            if (targetObject.BundlesOwned.HasValue) {
                json.putInt(BUNDLES_OWNED, targetObject.BundlesOwned);
            }
            // Details is written without a null check, so a null dictionary is still passed to
            // put.
            json.put(DETAILS, targetObject.Details);
            json.putString(GAME, targetObject.Game);
            json.putInt(GAME_LEVEL, targetObject.GameLevel);
            json.putBoolean(IS_PAID_WITH_MONEY, targetObject.IsPaidWithMoney);
            // Prices and counts are nullable ints. A zero value is still written; only a missing
            // value is skipped.
            if (targetObject.RealMoneyPrice.HasValue) {
                json.putInt(REAL_MONEY_PRICE, targetObject.RealMoneyPrice);
            }
            if (targetObject.RealMoneyCurrency != null) {
                json.putString(REAL_MONEY_CURRENCY, targetObject.RealMoneyCurrency);
            }
            if (targetObject.PromotionalPrice.HasValue) {
                json.putInt(PROMOTIONAL_PRICE, targetObject.PromotionalPrice);
            }
            if (targetObject.CoinsNumber.HasValue) {
                json.putInt(COINS_NUMBER, targetObject.CoinsNumber);
            }
            if (targetObject.CallToAction.HasValue) {
                json.putBoolean(CALL_TO_ACTION, targetObject.CallToAction);
            }
            if (targetObject.CallToActionText != null) {
                json.putString(CALL_TO_ACTION_TEXT, targetObject.CallToActionText);
            }
            if (targetObject.CallToActionText2 != null) {
                json.putString(CALL_TO_ACTION_TEXT_2, targetObject.CallToActionText2);
            }
            if (targetObject.CallToActionImageId != null) {
                json.putString(CALL_TO_ACTION_IMAGE_ID, targetObject.CallToActionImageId);
            }
            if (targetObject.DisplayImageId != null) {
                json.putString(DISPLAY_IMAGE_ID, targetObject.DisplayImageId);
            }
            if (targetObject.AppleProductID != null) {
                json.putString(APPLE_PRODUCT_I_D, targetObject.AppleProductID);
            }
            if (targetObject.GooglePlayProductID != null) {
                json.putString(GOOGLE_PLAY_PRODUCT_I_D, targetObject.GooglePlayProductID);
            }
            if (targetObject.FacebookProductID != null) {
                json.putString(FACEBOOK_PRODUCT_I_D, targetObject.FacebookProductID);
            }
            if (targetObject.AmazonProductID != null) {
                json.putString(AMAZON_PRODUCT_I_D, targetObject.AmazonProductID);
            }
		}
	}
}
