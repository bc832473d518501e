using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Extends for resource values
    /// </summary>
    public class ResPlatform : ResValue
    {
        
    }
}
