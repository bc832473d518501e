using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public partial class AddressHistoryViewModel
    {
        private Color _starColor;
    }
}
