/*
 * A developer test page lists labelled actions in a Syncfusion list view, and tapping a row runs
 * that row's action. Actions open test pages, reset the app's root page, show popups or call a
 * service and show its result. The constructor builds the list of label and delegate tuples once
 * and then attaches one tap handler. That handler casts the tapped data back to the tuple and
 * invokes its delegate. Navigation goes through PageMap (Replace or Next) or through this page's
 * own Navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Register;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.PartnerComponents.GalteTix.Book;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.PartnerComponents.GalteTix.History;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Page to test ui
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GalteTixTheme : ContentPage
    {
        private Components.Home.Main.IPageViewModel IPageViewModel { get; set; }

        public GalteTixTheme()
        {
            // Must run before SfListViewName is touched, because the XAML-named control is only
            // assigned here.
            InitializeComponent();
            // Item1 is the row label and Item2 runs on tap. Lambdas marked async become async void
            // when converted to Action, so the tap handler returns at once and any exception they
            // throw is not seen by it.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>()
            {
                new Tuple<string, Action>("Overview page", () =>
                {
                    // The returned task is not awaited, so the modal push may still be in progress
                    // after the tap handler has returned.
                    this.Navigation.PushModalAsync(new OverviewPage());
                }),
                new Tuple<string, Action>("new sign in page", () =>
                {
                    // The sign-in page is wrapped in a fresh NavigationPage and handed to
                    // PageMap.Replace, unlike the entries that push with PageMap.Next.
                    PageMap.Replace(new NavigationPage(new SignInJalbeTorPage(new SignInParam())));
                }),

                new Tuple<string, Action>("thank you page", async () =>
                {
                    // Title and content come from the shared localized Strings resources. The icon
                    // is passed as a single glyph character.
                    await LfPopupPage.Show(new NotifyPagePopup(new NotifyPageParam
                    {
                        Title = Strings.ThankYouTitle,
                        Content = Strings.ThankYouContent,
                        Icon = "\uf058",

                    }));
                }),
                new Tuple<string, Action>("Thông báo nạp tiền", async () =>
                {
                    await LfPopupPage.Show(new WalletNotEnoughPopup());
                }),
                new Tuple<string, Action>("Thông báo không xe", async () =>
                {
                    await LfPopupPage.Show(new NoCarPopupGalteTix(null));
                }),
                new Tuple<string, Action>("register", async () =>
                {
                    // This builds the same kind of root as the sign-in entry, but here the
                    // navigation bar colours are also set on the new NavigationPage.
                    PageMap.Replace(new NavigationPage(new SignUpJalbeTorPage(new RegisterParam
                    {
                        Phone = string.Empty
                    }))
                    {
                        BarTextColor = Color.White,
                        BarBackgroundColor = Colors.Primary
                    });
                }),
                 new Tuple<string, Action>("ShowValidateSmsPage", async () =>
                {
                    PageMap.Next(new ValidateSmsV2Page(new ValidateSmsParam()));
                }),
                  new Tuple<string, Action>("ShowUtilitiesPopup", async () =>
                {
                    // IsCheckActive is false on this request. OnError replaces any failure with a
                    // generic toast, and OnComplete receives the response.
                    await new GetActiveUtilitiesController().OnSubscribe(new GetActiveUtilitiesRequest
                    {
                        IsCheckActive = false
                    })
                        .OnError((i, response) =>
                        {
                            Toast.Show("err");
                        })
                        .OnComplete(async res =>
                        {
                            // Each returned utility is wrapped in a UtilityItemViewModel and
                            // collected into an observable collection for the popup.
                            await LfPopupPage.Show(new UtilitiesPopup(new UtilitiesModalParam
                            {
                                List = res.Utilities.Select(item => new UtilityItemViewModel(item)).ToObservableCollection(),
                                Callback = list =>
                                {
                                }
                            }));
                        });
                }),
                new Tuple<string, Action>("Thử PanUpdate", async () =>
                {
                    await this.Navigation.PushAsync(new BottomDrawerTest());
                }),
                new Tuple<string, Action>("Ảnh Modal quảng cáo", () =>
                {
                    // This uses the modal's static Show with an image link and a web link, without
                    // awaiting anything.
                    BackRouteAdvertiseModal.Show(new BackRouteAdvertiseParam
                    {
                        LinkImage = "https://promo.example/wp-content/uploads/2022/06/FB28062022-05-1-768x768.jpg",
                        LinkWeb = "https://promo.example/khuyen-mai-qua-tang/"
                    });
                 }),
                new Tuple<string, Action>("test carousel", () =>
                {
                    PageMap.Next(new ZCarouselTest());
                }),
                new Tuple<string, Action>("Hợp đồng điện tử", () =>
                {
                    var param = new WebViewPageParams();
                    param.Header = Strings.DriverInElectronicContact;
                    // The ElectronicContactLink template gets four format arguments in this order:
                    // the Admin value from SessionStore.Net, the current time in milliseconds, a
                    // fixed identifier and an empty string.
                    param.WebUrl =
                        string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin,
                            DateTimeExtender.CurrentMillis(DateTime.Now), "5dc3ae01-0b1e-4d30-b207-80d5feb9cc4e",
                            string.Empty);
                    PageMap.Next(new WebViewV2Page(param));
                }),
                 new Tuple<string, Action>("bộ lọc lịch sử", () =>
                {
                    // This pushes through PageMap.Navigation rather than this page's Navigation,
                    // with a default HistoryPageParam.
                    PageMap.Navigation.PushModalAsync(new HistoryFilterModal(new Components.History.HistoryPageParam()));
                }),

            };

            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Only Record rows carry one of the tuples. Other row types, such as headers or
                // group rows, are skipped here so the cast cannot fail, and the ?. skips a tuple
                // whose action is null.
                if (args.ItemData != null && args.ItemType == ItemType.Record)
                {
                    ((Tuple<string, Action>)args.ItemData).Item2?.Invoke();
                }
             };
        }
    }
}
