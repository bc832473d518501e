/*
 * Names custom font families as plain strings, each equal to its own field name apart from the
 * Font prefix on three of them.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
	public class FontFamilyCore : ResValue
	{
		/// <summary>
		/// These fields are static readonly rather than const.
		/// </summary>
		public static readonly string FontAwesome5ProLight = "FontAwesome5ProLight";
		public static readonly string FontAwesome5Solid = "FontAwesome5Solid";
		public static readonly string FontAwesome6ProLight = "FontAwesome6ProLight";
		public static readonly string FontAwesome6Solid = "FontAwesome6Solid";
		public static readonly string FontIconUserHandUp = "IconUserHandUp";
		public static readonly string FontJalbeTorSolid = "JalbeTorSolid";
		public static readonly string FontJalbeTorLight = "JalbeTorLight";
		public static readonly string Docktrin = "Docktrin";

	}
}
