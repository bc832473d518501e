using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public partial class AddressHistoryViewModel
    {
        private Color _starColor;

        // A search row's two lines: the place's name and its address.
        public string PrimaryText => Text;

        public string SecondaryText => AddressDisplay;
    }
}
