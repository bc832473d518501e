/*
 * Hands the caller's integer callback to the PointToMoneyViewModel that the page's XAML creates.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using System;
using Shared.Core.Resources;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PointToMoneyPage : LfContentPage
    {
        public PointToMoneyPage(Action<int> callback)
        {
            InitializeComponent();

            // Comes after InitializeComponent, because loading the XAML is what can supply the
            // BindingContext that is cast here.
            ObjectExtender.CastObject<PointToMoneyViewModel>(BindingContext).Callback = callback;
        }
    }
}
