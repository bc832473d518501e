/*
 * View model for a page where the user picks a pickup address and up to two destinations. Each
 * select command opens the search-address page through PageMap, and its callback writes the chosen
 * address to the matching ActiveBooked field and to the display string bound to the view. The
 * visibility flags IsVisibleRight, IsVisibleRight2 and IsVisibleToAddress2 switch between offering
 * to add a second destination and offering to remove it. UpdateAddress fills the three display
 * strings from fixed BaAddress values and sets the flags from ToAddress2.
 */
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.Utilities;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.ZDeveloper.ZUtils
{
    public class ZMultipleDestinationPageViewModel : DriverInfoFragmentGalteTixViewModel
    {
        public DelegateCommand RemoveToAddress2Command { get; set; }
        public DelegateCommand SelectFromAddressCommand { get; set; }
        public DelegateCommand SelectToAddressCommand { get; set; }
        public DelegateCommand SelectToAddress2Command { get; set; }
        public DelegateCommand AddToAddressCommand { get; set; }
        public DelegateCommand AcceptCommand { get; set; }
        public ZMultipleDestinationPageViewModel():base()
        {

            // Clears only the display string; ActiveBooked.DstAddress2 keeps its value, and
            // IsVisibleRight2 and IsVisibleToAddress2 are left as they are.
            RemoveToAddress2Command = new DelegateCommand(() =>
            {
                ToAddress2 = string.Empty;
                IsVisibleRight = true;
            }, 500L);
            // Hides the add control and shows the second destination row together with its remove
            // control.
            AddToAddressCommand = new DelegateCommand(() => {
                IsVisibleRight = false;
                IsVisibleRight2 = true;
                IsVisibleToAddress2 = true;
            }, 500L); SelectFromAddressCommand = new DelegateCommand(() =>
            {
                // The stored source is passed as both current and default address, so the search
                // page opens on it; the handler updates the model first and then the text shown.
                PageMap.ShowSearchAddressPage(new SearchAddressPageParams
                {
                    CurrentAddress = ActiveBooked.SrcAddress,
                    DefaultAddress = ActiveBooked.SrcAddress,
                    Back = () => PageMap.Back(),
                    Source = SourceSearch.From,
                    HandleAddress = (address, textSearch) =>
                    {
                        ActiveBooked.SrcAddress = address;
                        FromAddress = UiUtils.GetDisplayAddress(address, "");
                    }
                });
            }, 500L);
            SelectToAddressCommand = new DelegateCommand(() =>
            {
                PageMap.ShowSearchAddressPage(new SearchAddressPageParams
                {
                    CurrentAddress = ActiveBooked.DstAddress,
                    DefaultAddress = ActiveBooked.DstAddress,
                    Back = () => PageMap.Back(),
                    Source = SourceSearch.To,
                    HandleAddress = (address, textSearch) =>
                    {
                        ActiveBooked.DstAddress = address;
                        ToAddress = UiUtils.GetDisplayAddress(address, "");
                    }
                });
            }, 500L);

            // Passes SourceSearch.To just as SelectToAddressCommand does; only the ActiveBooked
            // field and display property that receive the result differ.
            SelectToAddress2Command = new DelegateCommand(() =>
            {
                PageMap.ShowSearchAddressPage(new SearchAddressPageParams
                {
                    CurrentAddress = ActiveBooked.DstAddress2,
                    DefaultAddress = ActiveBooked.DstAddress2,
                    Back = () => PageMap.Back(),
                    Source = SourceSearch.To,
                    HandleAddress = (address, textSearch) =>
                    {
                        ActiveBooked.DstAddress2 = address;
                        ToAddress2 = UiUtils.GetDisplayAddress(address, "");
                    }
                });
            }, 500L);

            // Nothing is saved here, because each address handler has already written its choice
            // to ActiveBooked.
            AcceptCommand = new DelegateCommand(() =>
            {
                PageMap.Back();
            }, 500L);
        }
        public void UpdateAddress()
        {
            // Only FromAddress is wrapped in Strings.SrcAddressDisplay; the destination strings,
            // and all three select handlers, use the plain display text.
            FromAddress = string.Format(Strings.SrcAddressDisplay, UiUtils.GetDisplayAddress(new BaAddress()
            {
                Name = "fake FromAddress",
                FormattedAddress = "fake FormattedAddress"
            }, ""));

            ToAddress = UiUtils.GetDisplayAddress(new BaAddress()
            {
                Name = "fake ToAddress",
                FormattedAddress = "fake ToAddress FormattedAddress"
            }, "");

            ToAddress2 = UiUtils.GetDisplayAddress(new BaAddress()
            {
                Name = "fake ToAddress2",
                FormattedAddress = "fake ToAddress2 FormattedAddress"
            }, "");


            // The two flags are always opposites: if ToAddress2 ends up non-empty, the remove
            // control shows and the add control hides, and an empty value gives the reverse.
            IsVisibleRight2 = !string.IsNullOrEmpty(ToAddress2);
            IsVisibleRight = string.IsNullOrEmpty(ToAddress2);
        }
    }
}
