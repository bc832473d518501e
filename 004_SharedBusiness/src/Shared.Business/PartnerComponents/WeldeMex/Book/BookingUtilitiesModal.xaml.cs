/*
 * Modal page for editing a booking note: it builds its components, then passes the caller's
 * parameter object to the view model found in its BindingContext.
 */
using FFImageLoading.Forms;
using MagicGradients;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Syncfusion.SfPullToRefresh;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public partial class BookingUtilitiesModal : LfModalPage
    {
        public BookingUtilitiesModal(BookingUtilitiesParam param)
        {
            InitializeComponent();
            // The cast reads BindingContext only after InitializeComponent has built the page,
            // then hands the parameter to the view model.
            ObjectExtender.CastObject<BookingUtilitiesModalViewModel>(BindingContext).SetParam(param);
        }
    }
}
