/*
 * Gives this namespace the core Styles under the same name, adding nothing.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class Styles: Core.Resources.Styles
    {
        
    }
}
