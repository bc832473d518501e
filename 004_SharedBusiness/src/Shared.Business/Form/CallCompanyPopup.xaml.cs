/*
 * Popup that loads its compiled XAML, then passes the given phone company collection to its view
 * model as the data set.
 */
using Shared.Core.Extender;
using System.Collections.ObjectModel;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallCompanyPopup
    {
        public CallCompanyPopup(ObservableCollection<PhoneCompanyModel> models)
        {
            InitializeComponent();

            BindingContext.CastObject<CallCompanyPopupViewModel>().DataSet = models;
        }
    }
}
