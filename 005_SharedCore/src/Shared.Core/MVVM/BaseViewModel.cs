using Shared.Core.Interface;

namespace Shared.Core.MVVM
{
    public class BaseViewModel : ViewModel
    {
    }

    /// <summary>A view model opened with a parameter.</summary>
    public class BaseViewModel<TParam> : BaseViewModel, IUpdateParam<TParam>
    {
        public TParam Param { get; protected set; }

        public virtual void UpdateParam(TParam param)
        {
            Param = param;
        }
    }
}
