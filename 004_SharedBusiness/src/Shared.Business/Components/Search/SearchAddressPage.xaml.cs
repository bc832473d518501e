/*
 * Sets up an address search page: the constructor keeps the parameters and passes them to the view
 * model, and when the view is created the address entry gets focus with its cursor placed after
 * any search text.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPage : LfContentPage
    {
        private readonly SearchAddressPageParams _param;

        public SearchAddressPage(SearchAddressPageParams param)
        {
            InitializeComponent();

            _param = param;

            ViewModel.CastObject<SearchAddressPageViewModel>().UpdateParam(param);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            EtAddress.Focus();

            if (!string.IsNullOrWhiteSpace(_param?.SearchText))
            {
                // The cursor goes at the length of the trimmed search text, so " Main St " puts it
                // at position 7.
                EtAddress.CursorPosition = _param.SearchText?.Trim().Length ?? 0;
            }
        }
    }
}
