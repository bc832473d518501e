/*
 * Exposes app-wide settings as static properties: map defaults, image presets for the dashboard,
 * sign-in, sign-up and load screens, and feature switches. Most properties pass their own name,
 * taken with nameof, and a built-in value to the inherited Get, so renaming a property also
 * changes the key it is read under. They are expression-bodied, so every read calls Get again
 * instead of caching a result.
 */
using Shared.Business.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Resources
{
    public sealed class Constants : ResValue
    {
        /// <summary>
        /// Being const, the value 3 is copied into referencing assemblies at compile time, so
        /// changing it needs those assemblies rebuilt.
        /// </summary>
        public const int TimeRingToneShort = 3;
        
        #region Map

        /// <summary>
        /// Returns 150 directly instead of going through Get, so unlike its neighbours it is not
        /// looked up by name.
        /// </summary>
        public static int AdditionTimeDefault => 150;

        public static int VehicleAverageSpeed => Get(nameof(VehicleAverageSpeed), 30);

        public static float RatioDistance => Get(nameof(RatioDistance), DoubleExtender.Float(1.2));

        /// <summary>
        /// The Xamarin.Forms.GoogleMaps Position constructor takes latitude first, then longitude.
        /// </summary>
        public static Position DefaultLocation => Get(nameof(DefaultLocation), new Position(21.029051, 105.852499));

        public static string DefaultAddress => Get(nameof(DefaultAddress), "Hàng Trống, Hoàn Kiếm, Hanoi");

        public static bool IsReactNativeVersion => Get(nameof(IsReactNativeVersion), false);
        
        /// <summary>
        /// Xác định popup cảm ơn có tự động hiển thị hay không
        /// </summary>
        public static bool IsAutoPopThankPopup => Get(nameof(IsAutoPopThankPopup), true);
        
        #endregion

        #region Image
        
        /// <summary>
        /// Logo dashboard
        /// </summary>
        public static ImageViewModel DashboardLogo => Get(nameof(DashboardLogo), new ImageViewModel
        {
            WidthRequest = 80,
            HeightRequest = 80,
            TintColor = Color.Transparent,
            Source = Images.DashBoardLogo,
            VerticalOptions = LayoutOptions.CenterAndExpand
        });
        
        /// <summary>
        /// A new ImageViewModel is built on every read, because the second argument is evaluated
        /// before Get is called.
        /// </summary>
        public static ImageViewModel SignInLogo => Get(nameof(SignInLogo), new ImageViewModel
        {
            WidthRequest = 192,
            HeightRequest = 192,
            TintColor = Color.Transparent,
            Source = Core.Resources.Images.IcAboutLogo,
        });
        
        public static ImageViewModel SignUpLogo => Get(nameof(SignUpLogo), new ImageViewModel
        {
            WidthRequest = 120,
            HeightRequest = 120,
            TintColor = Color.Transparent,
            Source = Core.Resources.Images.IcAboutLogo,
        });

        /// <summary>
        /// Load Metadata and splash ads
        /// </summary>
        public static ImageViewModel LoadScreenImage => Get(nameof(LoadScreenImage), new ImageViewModel
        {
            Aspect = Aspect.AspectFill,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Source = Images.SplashScreen,
            BgColor = Colors.Primary
        });

        #endregion

        #region Base App setting

        /// <summary>
        /// The property has the same name as its type, so nameof yields the key
        /// "BookingFragmentConstant". A new instance with only IsFastBookingAlertTimer set is
        /// created on each read.
        /// </summary>
        public static BookingFragmentConstant BookingFragmentConstant => Get(nameof(BookingFragmentConstant), new BookingFragmentConstant
        {
            IsFastBookingAlertTimer = true,
        });
        
        
        /// <summary>
        /// Xử lý màu nền và logo trên marker
        /// </summary>
        public static bool IsMarkerTintColor => Get(nameof(IsMarkerTintColor), true);

        /// <summary>
        /// Xử lý đổi màu xe
        /// </summary>
        public static bool IsVehicleTintColor => Get(nameof(IsVehicleTintColor), true);
        
        public static bool IsImageNavigationDrawer => Get(nameof(IsImageNavigationDrawer), false);

        /// <summary>
        /// Yêu cầu quyền khi load Metadata or option khác
        /// </summary>
        public static bool IsPermissionWhenLoad => Get(nameof(IsPermissionWhenLoad), false);

        /// <summary>
        /// Sử dụng popup mới
        /// </summary>
        public static bool IsUseNewPopup => Get(nameof(IsUseNewPopup), false);
        #endregion
    }
}
