/*
 * Gives BookingConfirmFragmentAlbeDex a constructor that takes a BookingFragmentParam and only
 * runs InitializeComponent, which builds the layout compiled from the class's XAML; the parameter
 * takes no part in that.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Confirm;
using Shared.Connect.Controller.OrderTrip;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Core.Dependency;
using Shared.Core.Utilities;
using Shared.Connect;
using Shared.Business.Storage.Constant;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Business.PartnerComponents.WeldeMex.Book;

namespace Shared.Business.PartnerComponents.AlbeDex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentAlbeDex : MainGrid
    {
        public BookingConfirmFragmentAlbeDex(BookingFragmentParam param)
        {
            InitializeComponent();
        }
    }
}
