using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    /// <summary>The route list and the item templates (favourite address, its footer, route) that the code-built G7 V2 booking view uses.</summary>
    public partial class BookingConfirmOfG7V2
    {
        private StackLayout StackLayoutName;

        /// <summary>A favourite address (icon and type name).</summary>
        private sealed class rz
        {
            public BookingConfirmOfG7V2 root;
            public object[] parentValues;

            public object LoadDataTemplate()
            {
                return FavouriteAddressCell();
            }
        }

        /// <summary>The footer of the favourite addresses: add one.</summary>
        private sealed class sa
        {
            public BookingConfirmOfG7V2 root;
            public object[] parentValues;

            public object LoadDataTemplate()
            {
                return AddAddressCell();
            }
        }

        /// <summary>A route: its banner and name.</summary>
        private sealed class sb
        {
            public BookingConfirmOfG7V2 root;
            public object[] parentValues;

            public object LoadDataTemplate()
            {
                return RouteCell();
            }
        }
    }
}
