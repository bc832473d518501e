/*
 * Holds single-character string constants that add to the ones inherited from FontAwesomeKey.
 */
namespace Shared.Core.Resources
{
	public class FontAwesomeKey6 : FontAwesomeKey
	{
		public const string InputNumeric = "\uE1BD";
		public const string Mask = "\uF6FA";
	}
}
