/*
 * Routes the move to home booking through a usable destination address. If the destination is
 * missing or unusable, the user first picks one on a search page prefilled with the source. The
 * pick is stored on ActiveBooked, and a source confirmation page follows.
 */
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Dashboard
{
    /// <summary>
    /// JalbeTor2025 Dashboard 뷰모델
    /// DashboardTabViewJalbeTorViewModel을 상속받아 JalbeTor2025 전용 기능을 추가합니다.
    /// 
    /// 주요 기능:
    /// - To Address 선택 팝업: Booking 시작 시 To Address가 없으면 선택 Popup 노출
    /// - Confirm Source Address: To/From 출발지 관련 Confirm Source Popup 지원
    /// </summary>
    public class DashboardTabViewJalbeTor2025ViewModel : DashboardTabViewJalbeTorViewModel
    {
        protected override void NextHomeBookingPage()
        {
            // A usable destination skips both address pages and takes the inherited path.
            if (ActiveBooked.DstAddress.IsAvailableAddress())
            {
                base.NextHomeBookingPage();
            }
            else
            {
                ShowViewSToAddress();
            }
        }

        private void ShowConfirmAddress(System.Action<BaAddress, string> handleAddress = null)
        {
            PageMap.Next(new ConfirmSourceAddressPage(new ConfirmAddressParams()
            {
                CurrentAddress = ActiveBooked.SrcAddress,
                HandleAddress = (address, s) =>
                {
                    // The only caller passes no callback, so confirming falls through to
                    // PageMap.NextHomeBookingPage.
                    if (handleAddress != null)
                    {
                        handleAddress(address, s);
                        // Returning keeps a supplied callback from also running the default
                        // booking navigation.
                        return;
                    }

                    PageMap.NextHomeBookingPage();
                }
            }));
        }

        private void ShowViewSToAddress()
        {
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams()
            {
                CurrentAddress = ActiveBooked.DstAddress,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) => UpdateToAddress((address))
            }));
        }

        /// <summary>
        /// The search text from the page is dropped; only the chosen address is kept.
        /// </summary>
        private void UpdateToAddress(BaAddress address)
        {
            ActiveBooked.DstAddress = address;
            ShowConfirmAddress();
        }
    }
}
