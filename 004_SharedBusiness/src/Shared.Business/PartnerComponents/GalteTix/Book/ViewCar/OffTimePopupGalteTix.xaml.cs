/*
 * Shows a caller-supplied time string in a popup page. The constructor loads the XAML layout, then
 * passes the string to the view model through the page's binding context. The view model stores
 * the string through SetProperty so that bound views can pick up the new value.
 */
using Newtonsoft.Json;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.Main;
using Shared.Core.Widget;
using Shared.Core.Resources;
using Xamarin.Essentials;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OffTimePopupGalteTix : LfPopupPage
    {
        public OffTimePopupGalteTix(string timeSpanStr)
        {
            InitializeComponent();
            // This runs after InitializeComponent because the view model is read from the page's
            // BindingContext rather than created here.
            this.BindingContext.CastObject<OffTimePopupGalteTixViewModel>().DisplayTime = timeSpanStr;
        }
    }
    public class OffTimePopupGalteTixViewModel: ViewModel
    {
        private string _displayTime;
        public string DisplayTime
        {
            get => _displayTime;
            set => SetProperty(ref _displayTime, value);
        }
    }
}
