using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.Confirm
{
    public class TabItemViewModel<T> : ViewViewModel<T>
    {
    }
}
