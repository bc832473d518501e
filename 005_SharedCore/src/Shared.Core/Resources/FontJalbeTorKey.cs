/*
 * Defines four public string constants, each a single private-use-area Unicode character.
 */
namespace Shared.Core.Resources
{
	public class FontJalbeTorKey
	{
		public const string IconAccount = "\uE900";
		public const string IconHistory = "\uE901";
		public const string IconHome = "\uE902";
		public const string IconPromotion = "\uE903";
	}
}
