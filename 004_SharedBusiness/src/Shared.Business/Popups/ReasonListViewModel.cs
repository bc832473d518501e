/*
 * Backs a popup that lists string-keyed radio items. UpdateParam supplies the items, tapping an
 * item makes it the checked one, and the accept and close commands both dismiss the popup.
 */
using System;
using System.Windows.Input;
using Shared.Connect;
using Shared.Core.MVVM;
using Shared.Core;
using Xamarin.Forms;
using Shared.Core.Widget;

namespace Shared.Business.Popups
{
    public class ReasonListViewModel: BindableLayoutViewModel<RadioListItem<string>>
    {
        RadioListParams<string> Params { get; set; }
        public DelegateCommand AcceptCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; } 

        public ReasonListViewModel()
        {
            AcceptCommand = new DelegateCommand(AcceptExecute);
            CloseCommand = new DelegateCommand(Closexecute);
        }

        public void UpdateParam(RadioListParams<string> param)
        {
            Params = param;
            // This must run before any tap, because the tap handler walks DataSet; passing a null
            // param throws here.
            DataSet = param.DataSource;
        }

        public override async void ItemTappedExecute(RadioListItem<string> t)
        {
            // Checks every item whose key equals the tapped key and unchecks the rest; with keys
            // "a" and "b" and a tap on "b", only "b" ends up checked.
            foreach (var item in DataSet) item.Checked = item.Key == t.Key;
        }

        async void Closexecute()
        {
            await LfPopupPage.DismissAsync();
        }
        async void AcceptExecute()
        {
            await LfPopupPage.DismissAsync();
        }
    }
}
