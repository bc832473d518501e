/*
 * Supplies named Xamarin.Forms colors as static members of a class derived from the core Colors
 * class. Most members are properties that call ResValue.Get with a key and a color every time they
 * are read, so their result is whatever that call returns at that moment. The rest are fixed hex
 * colors, either rebuilt on each read or stored once in static readonly fields when the type
 * initializes. Several pass another member as the color, such as the inherited Primary or the
 * TextColorDark and BgLight fields declared here, so changing those members changes these too.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Members used here but not declared here, such as Primary, resolve through the
    /// Core.Resources.Colors base class.
    /// </summary>
    public class Colors: Core.Resources.Colors
    {
        #region Color MultiRegion
        
        /// <summary>
        /// Keys written as string literals, as here, happen to match their property names, but
        /// unlike the nameof keys they do not follow a rename, so renaming such a property leaves
        /// its looked-up key unchanged.
        /// </summary>
        public static Color ColorDarkLight => ResValue.Get<Color>("ColorDarkLight", Color.FromHex("#444444"));
        public static Color ColorGray => ResValue.Get<Color>("ColorGray", Color.FromHex("#898989"));
        public static Color ColorGrayLight => ResValue.Get<Color>(nameof(ColorGrayLight), Color.FromHex("#CCCCCC"));
        public static Color ColorWhiteMedium => ResValue.Get<Color>("ColorWhiteMedium", Color.FromHex("#F2F2F2"));
        public static Color RedMain => ResValue.Get<Color>(nameof(RedMain), Color.FromHex("#DA1621"));
        public static Color ColorBlueMedium => ResValue.Get<Color>("ColorBlueMedium", Color.FromHex("#0066ff"));
        public static Color ColorYellowMain => ResValue.Get<Color>("ColorYellowMain", Color.FromHex("#FFCF0D"));
        public static Color MenuInactive => ResValue.Get<Color>("MenuInactive", Color.Black);
        public static Color ColorDrawerActive => ResValue.Get<Color>(nameof(ColorDrawerActive), Color.FromHex("#F2F2F2"));
        
        public static Color ConfirmPromotionCancel => ResValue.Get<Color>(nameof(ConfirmPromotionCancel), Color.Red);
        /// <summary>
        /// Passes the inherited Primary rather than a hex literal, so this entry follows the base
        /// palette's main color.
        /// </summary>
        public static Color ConfirmPromotionAccept => ResValue.Get<Color>(nameof(ConfirmPromotionAccept), Primary);
        /// <summary>
        /// Inside this class TextColorDark binds to the field declared below with new, not to any
        /// base member of that name; that field is set during type initialization, before this
        /// property can be read.
        /// </summary>
        public static Color ConfirmPromotionTextColor => ResValue.Get<Color>(nameof(ConfirmPromotionTextColor), TextColorDark);
        
        /// <summary>
        /// As a static readonly field this Color is created once when the type initializes, while
        /// properties such as TextColorDarkLight build a new Color on every read.
        /// </summary>
        public new static readonly Color TextColorDark = Color.FromHex("#34302D");
        public static Color TextColorDarkLight => Color.FromHex("#343434");
        public static readonly Color BgLight = Color.FromHex("#F1F1F1");
        /// <summary>
        /// The type argument is omitted here and in later calls; Color is inferred from the
        /// Color.FromHex argument, so the call matches the explicit Get&lt;Color&gt; form.
        /// </summary>
        public static Color GrayDark => ResValue.Get("GrayDark", Color.FromHex("#6E6E6E"));

        public static Color LoadScreen => ResValue.Get<Color>(nameof(LoadScreen), Primary);
        public static Color BgLogoPromotionDetail => ResValue.Get<Color>(nameof(BgLogoPromotionDetail), Color.White);
        
        public static Color TextHint => Color.FromHex("#808080");
        public static Color MenuIconInactive => ResValue.Get<Color>(nameof(MenuIconInactive), Color.FromHex("#7A8793"));
        /// <summary>
        /// Returns Primary directly with no ResValue key, so unlike MenuIconInactive it cannot be
        /// given a value of its own by key.
        /// </summary>
        public static Color MenuIconActive => Primary;
        
        public static Color TextColorGray => Color.FromHex("#7A8793");
        public static Color BookingButton => ResValue.Get<Color>(nameof(BookingButton), Primary);
        public static Color Address => ResValue.Get<Color>(nameof(Address), Color.FromHex("#3F3F3F"));

        public static Color FlagBorder => ResValue.Get<Color>("FlagBorder", Color.Transparent);
        
        public static Color BgLightBlue => ResValue.Get<Color>("BgLightBlue", Color.FromHex("#F0F2F6"));
        
        #endregion
        
        public static Color GalteTixColorGray => Color.FromHex("#aaacaf");
        /// <summary>
        /// Fixed at type initialization; Color.Firebrick is a predefined Xamarin.Forms color, not a
        /// hex value.
        /// </summary>
        public static readonly Color OrderSelectAll = Color.Firebrick;
        
        
        #region Used in GalteTix
        public static Color FeedbackReasonInactiveColor => ResValue.Get("FeedbackReasonInactiveColor", Color.FromHex("#aaacaf"));
        public static Color GalteTixOrange => Color.FromHex("#fbb03b");
        #endregion
        
        #region Used in JalbeTor
        public static Color JalbeTorMenuInActive => Color.FromHex("#9B9B9B");
        public static readonly Color JalbeTorColorGray = Color.FromHex("#9B9B9B");
        public static Color JalbeTorActiveFavBg => Color.FromHex("#8EE4F3");
        #endregion

        #region ShoppingCard colors

        public static Color ShoppingCardButtonBg => ResValue.Get(nameof(ShoppingCardButtonBg), Primary);
        public static Color ShoppingCardBadgeBg => ResValue.Get(nameof(ShoppingCardBadgeBg), Color.Red);
        #endregion

        #region PaymentWallet colors

        public static Color PaymentWalletBtn => ResValue.Get(nameof(PaymentWalletBtn), Color.FromHex("#0595da"));

        #endregion
        
        #region TripOrderResult Color

        public static Color TripOrderSuccess => ResValue.Get(nameof(TripOrderSuccess), Primary);
        public static Color TripOrderFail => ResValue.Get(nameof(TripOrderFail), Color.Red);

        #endregion
        
        #region PaymentResult Color Theme

        public static Color PaymentHeaderTopBkg => ResValue.Get(nameof(PaymentHeaderTopBkg), Color.FromHex("#b1dff6"));
        public static Color PaymentTextInputText => ResValue.Get(nameof(PaymentTextInputText), Color.FromHex("#3F3F3F"));
        public static Color PaymentTextHeaderLabel => ResValue.Get(nameof(PaymentTextHeaderLabel), Color.FromHex("#0c4ca3"));

        #endregion
        
        #region UserRatePage Color

        public static Color LightGreen => ResValue.Get(nameof(LightGreen), Color.FromHex("#36c6b2"));

        #endregion
        
        #region VehicleType Color

        public static Color VehicleTypeActiveBg => ResValue.Get(nameof(VehicleTypeActiveBg), Color.FromHex("#8EE4F3"));
        /// <summary>
        /// Passes the BgLight field as the second argument, so editing BgLight also changes the
        /// color passed for this key.
        /// </summary>
        public static Color VehicleTypeInActiveBg => ResValue.Get(nameof(VehicleTypeInActiveBg), BgLight);
        public static Color VehicleTypeNameInActive => ResValue.Get(nameof(VehicleTypeNameInActive), Color.FromHex("#E6A73D"));
        #endregion

    }
}
