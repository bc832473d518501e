/*
 * Extends the base about-me tab view model with a payment command that passes a new payment list
 * page to PageMap.Next.
 */
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex.AboutMe;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.Jalbetor2025.AboutMe
{
    public class AboutMeJALBETOR2025ViewModel : AboutMeTabViewModel
    {
        public DelegateCommand PaymentManageCommand { get; set; }
        public AboutMeJALBETOR2025ViewModel()
        {
            // Assigned in the constructor, so the command is non-null once the view model exists.
            PaymentManageCommand = new DelegateCommand(PaymentManageExcute, 500);
        }

        public void PaymentManageExcute()
        {
            // Each execution builds a fresh page instance.
            PageMap.Next(new PartnerComponents.JalbeTor.PaymentListPage());
        }
    }
}
