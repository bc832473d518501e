namespace Shared.Business.Resources
{
    /// <summary>
    /// Sealed alias of the core FontDimen sizes for this namespace, adding nothing.
    /// </summary>
    public sealed class FontSize : Core.Resources.FontDimen
    {
        
    }
}
