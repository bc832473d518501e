/*
 * Holds the single-character string for the one glyph code defined here.
 */
namespace Shared.Core.Resources
{
	public class FontIconUserHandUp
	{
		public const string IconUserHandUp = "\ue800";
	}


}
