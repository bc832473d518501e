/*
 * Page that shows a company's online vehicles: the constructor builds the XAML layout, passes the
 * company to the page's view model and puts the company name in the title.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Syncfusion.ListView.XForms;

using Shared.Core.Extender;
using Shared.Business.Storage.Bo;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleOnlinePage : Shared.Core.Widget.LfContentPage
    {
        public VehicleOnlinePage(Company company)
        {
            InitializeComponent();
            // Expects InitializeComponent to have already set the binding context to a
            // VehicleOnlineViewModel.
            BindingContext.CastObject<VehicleOnlineViewModel>().Company = company;

            Title = $"Xe online trên {company.Name}";
        }
    }
}
