/*
 * Page that shows a view and title given by the caller.
 */
using Shared.Business.Components.General;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZPageContainer : LfContentPage
    {
        public ZPageContainer(View view, string title)
        {
            InitializeComponent();

            // These are set after InitializeComponent, so the caller's view and title replace
            // anything the XAML assigned.
            Content = view;
            Title = title;
        }
    }
}
