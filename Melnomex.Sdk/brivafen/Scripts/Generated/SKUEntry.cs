/*
 * A data object tagged "storeItem" that holds one store entry's identity, category, bundle, level,
 * price, call-to-action, image and per-store product ID fields as plain settable properties. Its
 * only behaviour is ParamString, which appends every property in declaration order to a
 * caller-supplied StringBuilder and does not call the base ParamString.
 */
namespace Melnomex.Server.API {

    using System;
    using System.Collections.Generic;
    using System.Text;

    public class SKUEntry : Melnomex.Server.API.OWObject {
        /// <summary>
        /// This is the same literal the constructor passes to the base class, but the two are
        /// written separately, so editing one does not update the other.
        /// </summary>
        public const string TYPE = "storeItem";

        public SKUEntry() : 
                base("storeItem") {
        }

        public string Id {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        public string Category {
            get;
            set;
        }

        public string Bundle {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a missing count is kept apart from zero; in ParamString a null value
        /// concatenates as empty text, giving ", BundlesOwned=" with nothing after it.
        /// </summary>
        public Nullable<int> BundlesOwned {
            get;
            set;
        }

        /// <summary>
        /// ParamString concatenates this dictionary directly, which calls its ToString and so
        /// yields the dictionary's type name rather than its keys and values.
        /// </summary>
        public Dictionary<string, object> Details {
            get;
            set;
        }

        public string Game {
            get;
            set;
        }

        /// <summary>
        /// Not nullable, so an unset level reads as 0 and prints as "GameLevel=0".
        /// </summary>
        public int GameLevel {
            get;
            set;
        }

        public bool IsPaidWithMoney {
            get;
            set;
        }

        /// <summary>
        /// With RealMoneyPrice 499 and PromotionalPrice null, ParamString writes ",
        /// RealMoneyPrice=499" and later ", PromotionalPrice=" with an empty value.
        /// </summary>
        public Nullable<int> RealMoneyPrice {
            get;
            set;
        }

        public string RealMoneyCurrency {
            get;
            set;
        }

        public Nullable<int> PromotionalPrice {
            get;
            set;
        }

        public Nullable<int> CoinsNumber {
            get;
            set;
        }

        public Nullable<bool> CallToAction {
            get;
            set;
        }

        public string CallToActionText {
            get;
            set;
        }

        public string CallToActionText2 {
            get;
            set;
        }

        public string CallToActionImageId {
            get;
            set;
        }

        public string DisplayImageId {
            get;
            set;
        }

        public string AppleProductID {
            get;
            set;
        }

        public string GooglePlayProductID {
            get;
            set;
        }

        public string FacebookProductID {
            get;
            set;
        }

        public string AmazonProductID {
            get;
            set;
        }

        /// <summary>
        /// Each pair starts with a comma and a space, so the output is meant to follow text already
        /// in the builder; null strings and null nullables both print as nothing after the equals
        /// sign.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Id=" + this.Id);
            s.Append(", Name=" + this.Name);
            s.Append(", Category=" + this.Category);
            s.Append(", Bundle=" + this.Bundle);
            s.Append(", BundlesOwned=" + this.BundlesOwned);
            s.Append(", Details=" + this.Details);
            s.Append(", Game=" + this.Game);
            s.Append(", GameLevel=" + this.GameLevel);
            s.Append(", IsPaidWithMoney=" + this.IsPaidWithMoney);
            s.Append(", RealMoneyPrice=" + this.RealMoneyPrice);
            s.Append(", RealMoneyCurrency=" + this.RealMoneyCurrency);
            s.Append(", PromotionalPrice=" + this.PromotionalPrice);
            s.Append(", CoinsNumber=" + this.CoinsNumber);
            s.Append(", CallToAction=" + this.CallToAction);
            s.Append(", CallToActionText=" + this.CallToActionText);
            s.Append(", CallToActionText2=" + this.CallToActionText2);
            s.Append(", CallToActionImageId=" + this.CallToActionImageId);
            s.Append(", DisplayImageId=" + this.DisplayImageId);
            s.Append(", AppleProductID=" + this.AppleProductID);
            s.Append(", GooglePlayProductID=" + this.GooglePlayProductID);
            s.Append(", FacebookProductID=" + this.FacebookProductID);
            s.Append(", AmazonProductID=" + this.AmazonProductID);
        }
    }
}
