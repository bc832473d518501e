using LHAccountEditPage = Shared.Business.Components.Account.AccountEditPage;
using Shared.Business.Storage;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEditPageG7 : Shared.Core.Widget.LfContentPage
    {
        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private SfDatePicker DatePicker;

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AccountEditPageG7));
            DatePicker = Xamarin.Forms.NameScopeExtensions.FindByName<SfDatePicker>((Xamarin.Forms.Element)this, "DatePicker");
        }
    }
}
