using System.Diagnostics.CodeAnalysis;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Strings extends
    /// </summary>
    public class Strings : Core.Resources.Strings
    {
    }
}
