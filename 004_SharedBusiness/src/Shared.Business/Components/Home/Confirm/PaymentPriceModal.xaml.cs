/*
 * Modal page showing payment prices, filled either from supplied vehicle types and a route notice
 * or looked up by booking id.
 */
using System.Collections.Generic;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentPriceModal : LfModalPage
    {
        public PaymentPriceModal(List<VehicleTypeModel> vehicleTypeModel, string routeNotifyContent)
        {
            InitializeComponent();
            // Runs after InitializeComponent; the BindingContext, cast to
            // PaymentPricePageViewModel, receives the passed vehicle types and route notice.
            BindingContext.CastObject<PaymentPricePageViewModel>().UpdateParam(vehicleTypeModel, routeNotifyContent);
        }

        public PaymentPriceModal(string bookId)
        {
            InitializeComponent();
            // Here the view model gets only the booking id and must fill itself from it.
            BindingContext.CastObject<PaymentPricePageViewModel>().UpdateByBookId(bookId);
        }
    }
}
