/*
 * Supplies font sizes that differ between iOS and all other platforms. Each size is a static
 * readonly field that calls Get once, when the class is first initialized.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
	public class FontDimen : ResValue
	{
		/// <summary>
		/// The values are fixed at initialization, so later reads never re-check the platform.
		/// </summary>
		public static readonly double Default = Get(16, 14);
		public static readonly double Micro = Get(11, 10);
		public static readonly double Small = Get(13, 14);
		public static readonly double SmallPlus = Get(14, 15);
		public static readonly double MediumMinus = Get(15, 16);
		public static readonly double Medium = Get(16, 17);
		public static readonly double MediumPlus = Get(17, 18);
		public static readonly double Large = Get(20, 22);
		public static readonly double LargeMinus = Get(20, 21);
		public static readonly double BodyPlus = Get(19, 20);
		public static readonly double Body = Get(18, 18);
		public static readonly double SmallBody = Get(17, 16);
		public static readonly double Header = Get(17, 16);
		public static readonly double Title = Get(28, 24);
		public static readonly double SmallHeader = Get(26, 22);
		public static readonly double Subtitle = Get(22, 16);
		public static readonly double Caption = Get(12, 12);

		/// <summary>
		/// Returns the first argument on iOS and the second on any other platform. For example,
		/// Default = Get(16, 14) gives 16 on iOS and 14 elsewhere.
		/// </summary>
		private static int Get(int iOs, int android)
		{
			return Device.RuntimePlatform == Device.iOS ? iOs : android;
		}
	}
}
