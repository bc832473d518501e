/*
 * Lets the user call a company: Show keeps only the given companies that have a phone number,
 * dials directly when exactly one remains, falls back to the FEEDBACK_HOTLINE config value when
 * none remain, and otherwise opens a popup of PhoneCompanyModel rows. Tapping a row dials that
 * phone and dismisses the popup. The optional callback passed to Show is kept in a static field
 * and run when the view model's view disappears.
 */
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public class CallCompanyPopupViewModel : BindableLayoutViewModel<PhoneCompanyModel>
    {
        public DelegateCommand<object> ItemClickCommand { set; get; }
        public CallCompanyPopupViewModel() : base()
        {
            ItemClickCommand = new DelegateCommand<object>(this.OnItemTapped, 500);
        }

        /// <summary>
        /// Static, so each Show call replaces the callback from the previous one; it is set before
        /// branching, so it is stored even when no popup is opened.
        /// </summary>
        private static System.Action _onDisappear;

        public static async void Show(List<Company> list, System.Action showPopup = null)
        {
            _onDisappear = showPopup;
            // Null companies and empty phones are dropped; a null list gives null here and takes
            // the hotline branch.
            List<Company> companyList = list?.Where(c => !string.IsNullOrEmpty(c?.Phone))?.ToList();
            if (companyList != null && companyList.Count > 0)
            {
                if (companyList.Count == 1)
                {
                    Shared.Core.Utilities.Utils.CallPhone(companyList[0].Phone);
                }
                else
                {
                    await LfPopupPage.Show(new CallCompanyPopup(companyList.Select(c => new PhoneCompanyModel(c)).ToObservableCollection()));
                }
            }
            else
            {
                Shared.Core.Utilities.Utils.CallPhone(ConfigParam.GetString("FEEDBACK_HOTLINE"));
            }
        }

        private async void OnItemTapped(object obj)
        {
            if (obj == null)
            {
                return;
            }

            Shared.Core.Utilities.Utils.CallPhone(((PhoneCompanyModel) obj).Phone);
            await LfPopupPage.DismissAsync();
        }
        public override void OnDisappearView()
        {
        	Logger.Debug("OnDisappearView CallCompanyPopupViewModel =>>>>>>>>>>>>>>>>>>>>>>>>>");

            _onDisappear?.Invoke();
        }
    }

    public class PhoneCompanyModel : ViewViewModel<Company>
    {
        public PhoneCompanyModel(Company company) : base()
        {
            Model = company;
            Name = company.Name;
            Image = company.GetIconSource();
            Phone = company.Phone;
        }

        public string Name { get; set; }

        public string Image { get; set; }

        public string Phone { get; set; }
    }
}
