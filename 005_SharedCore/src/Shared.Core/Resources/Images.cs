/*
 * Exposes image resource names as static properties. Some pass a key and a name to the inherited
 * Get and return its result, while the rest return a literal name directly.
 */
namespace Shared.Core.Resources
{
    public class Images : ResValue
    {
        /// <summary>
        /// Expression-bodied properties call Get on every read, so nothing is cached here. Each
        /// call passes the property's own name first, for example "IcAboutLogo" with "logo_about".
        /// </summary>
        public static string IcAboutLogo => Get("IcAboutLogo", "logo_about");
        public static string IcNoResult => Get("IcNoResult", "ic_no_result");
        public static string IcError => Get("IcError", "ic_error");
        public static string IcUserMenu => Get("IcUserMenu", "ic_user_menu");
        public static string BgMenu => Get("BgMenu", "bg_menu");
        /// <summary>
        /// Plain literal names skip Get, so the same string returns on every read.
        /// </summary>
        public static string MotorBikeIcMenuBook => "ic_menu_book_moto";
        public static string IcMotorbikeType => "ic_motorbike_type";
        public static string IcCarType => "ic_car_type";
        public static string IcArrowBack => Get("IcArrowBack", "ic_arrow_back");
        public static string IcSettingFlagEn => "ic_setting_flagen";
        public static string IcSettingFlagVn => "ic_setting_flagvn";
        public static string IcSettingFlagZh => "ic_setting_flagzh";
        public static string IcSettingFlagJa => "ic_setting_flagja";
        public static string IcSettingFlagKo => "ic_setting_flagko";
        public static string IcLargeLogoMB => "mb_large_logo";
        public static string IcLogoWithLetterMB => "mb_logo_with_letter";
        public static string IcMotorFast => "ic_motor_fast";
        public static string IcUserHandUp => "ic_user_hand_up";
        /// <summary>
        /// Get-backed entries resume here with the same pairing, such as "IcVnPay" with "ic_vnpay".
        /// </summary>
        public static string IcMoMoLogo => Get("IcMoMoLogo", "ic_momo_logo");
        public static string IcVnPay => Get("IcVnPay", "ic_vnpay");
    }
}
