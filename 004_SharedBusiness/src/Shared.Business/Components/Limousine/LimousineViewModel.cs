/*
 * Declares a view model subclassing ViewModel that adds no state or behavior of its own.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.Limousine
{
    public class LimousineViewModel : ViewModel
    {
        /// <summary>
        /// Empty body; only the parameterless base constructor runs.
        /// </summary>
        public LimousineViewModel()
        {
        }
    }
}
