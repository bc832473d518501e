/*
 * Supplies the app's named colors: each property hands a key and a fallback color to the inherited
 * Get, and several fallbacks reuse Primary or Second.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
	public partial class Colors : ResValue
	{
		public static Color Primary => Get("Primary", Color.FromHex("#238EE0"));
		public static Color Second => Get("Second", Color.FromHex("#ee2b2b"));
		public static Color Third => Get("Third", Color.Chocolate);
		public static Color CGrayLight => Get("CGrayLight", Color.FromHex("#EBEBEB"));
		public static Color ContainerDisableColor => Get("ContainerDisableColor", Color.FromHex("#f5f0f4"));
		/// <summary>
		/// The fallback is whatever Second returns at the time of the call.
		/// </summary>
		public static Color NegativeBtnBg => Get("NegativeBtnBg", Second);
		public static Color PositiveBtnBg => Get("PositiveBtnBg", Primary);
		/// <summary>
		/// The fallback reuses Primary's red, green and blue channels.
		/// </summary>
		public static Color RippleColor => Get("RippleColor", Color.FromRgba(Primary.R, Primary.G, Primary.B, 109));
		public static Color YellowCustom => Get("YellowCustom", Color.FromHex("#fcf403"));
		public static Color BookingFragmentBackground => Get("BookingFragmentBackground", Primary);
		public static Color BookFast => Get("BookFast", Primary);
		/// <summary>
		/// Sets fields declared outside this part of the class.
		/// </summary>
		static Colors()
		{
			TextColor = Color.FromHex("#2F3542");
			Green = Color.FromHex("#7CC144");
			TwoStarsColor = Color.FromHex("#ee6312");
			FourStarsColor = Color.FromHex("#f0fa6c");
		}
	}
}
