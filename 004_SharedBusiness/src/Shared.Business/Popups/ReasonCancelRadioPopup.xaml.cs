/*
 * Builds a bottom popup of cancel reasons, takes its title and background-click closing from the
 * caller's parameters, binds a reason list view model, then asks the popup host to show it.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReasonCancelRadioPopup : BottomPopupPage
    {
        public ReasonCancelRadioPopup()
        {
            InitializeComponent();
        }
        
        public static void Show(RadioListParams<string> param)
        {
            ReasonCancelRadioPopup popup = new ReasonCancelRadioPopup();
            popup.Title = param.Title;
            popup.CloseWhenBackgroundIsClicked = param.CloseWhenBackgroundIsClicked;
            ReasonListViewModel viewModel = new ReasonListViewModel();
            // The view model gets the caller's parameters before it becomes the binding context,
            // so the popup is bound to a view model that already holds them.
            viewModel.UpdateParam(param);
            popup.BindingContext = viewModel;
            
            LfPopupPage.ShowAsync(popup);
        }
    }
}
