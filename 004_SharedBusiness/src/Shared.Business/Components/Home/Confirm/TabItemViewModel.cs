/*
 * Tab item view model that adds a bindable active flag and a requested width to a label view
 * model. The width starts at -1, the Xamarin.Forms value for no request.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.Confirm
{
    public class TabItemViewModel<TModel> : LabelViewModel<string, TModel>
    {
        private bool _isActive;
        private double _widthRequest = -1;

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }
    }
}
