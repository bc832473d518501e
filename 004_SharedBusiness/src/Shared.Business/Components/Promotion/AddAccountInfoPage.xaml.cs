/*
 * Builds a page that hands its date picker and the caller's callback to its view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;
using System;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddAccountInfoPage : LfContentPage
    {
        public AddAccountInfoPage(Action callback)
        {
            InitializeComponent();
            // This must follow InitializeComponent, which assigns the named DatePicker field;
            // before that, the view model would receive null.
            BindingContext.CastObject<AddAccountInfoViewModel>().UpdateParam(DatePicker, callback);
        }
    }
}
