/*
 * Gives this namespace the core FontAwesome glyph keys under a shorter name.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class FontAwesome : FontAwesomeKey
    {
    }
}
