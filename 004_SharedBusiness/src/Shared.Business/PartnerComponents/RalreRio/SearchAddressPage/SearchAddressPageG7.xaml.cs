/*
 * Hands the page parameters to the view model, then, once the view is created, focuses the address
 * entry and places its cursor according to the incoming search text.
 */
using System;
using Shared.Business.Components.Search;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.SearchAddressPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("PartnerComponents\\RalreRio\\SearchAddressPage\\SearchAddressPageG7.xaml")]
    public partial class SearchAddressPageG7 : LfContentPage
    {
        /// <summary>
        /// Kept for OnCreateView; may be null, so it is read with a null-conditional.
        /// </summary>
        private readonly SearchAddressPageParams _param;

        public SearchAddressPageG7(SearchAddressPageParams param)
        {
            InitializeComponent();
            _param = param;
            ViewModel.CastObject<SearchAddressPageViewModel>().UpdateParam(param);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            EtAddress.Focus();

            var searchText = _param?.SearchText;
            if (!string.IsNullOrWhiteSpace(searchText))
            {
                // Uses the trimmed length, so a search text of "  abc " puts the cursor at 3, not
                // 6.
                EtAddress.CursorPosition = searchText.Trim().Length;
            }
        }
    }
}
