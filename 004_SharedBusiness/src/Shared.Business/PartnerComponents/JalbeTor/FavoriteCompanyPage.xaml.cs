/*
 * Page that builds its compiled XAML and then passes the company list given to its constructor on
 * to its FavoriteCompanyViewModel binding context.
 */
using System.Collections.Generic;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteCompanyPage : LfContentPage
    {
        public FavoriteCompanyPage(List<Company> list)
        {
            InitializeComponent();
            // This runs after InitializeComponent, which loads the XAML, so a binding context
            // declared there is set before the list reaches it.
            BindingContext.CastObject<FavoriteCompanyViewModel>().UpdateParam(list);
        }
    }
}
