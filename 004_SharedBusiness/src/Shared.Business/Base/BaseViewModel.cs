/*
 * Base view models: a plain one, and a generic one holding a parameter that UpdateParam replaces.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Base
{
    public class BaseViewModel : ViewModel
    {
    }

    public class BaseViewModel<TParam> : BaseViewModel
    {
        public TParam Param { get; protected set; }

        public virtual void UpdateParam(TParam param)
        {
            Param = param;
        }
    }
}
