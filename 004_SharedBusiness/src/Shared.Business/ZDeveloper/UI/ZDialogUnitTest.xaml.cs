/*
 * Builds a developer page that lists sample dialogs, toasts and popups and runs the matching demo
 * when a row is tapped. The constructor fills the list with ItemModel entries, each pairing a
 * title with an Action lambda, and attaches a tap handler that invokes the tapped row's Action.
 * Most demos chain setters on UnitDialog, PairDialog or TripleDialog and finish with Show or
 * ShowView, so each row exercises one combination of theme, button count, layout and labels. The
 * order-cancel demo also starts a repeating timer that keeps raising popups after the tap handler
 * has returned.
 */
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System.Collections.Generic;
using System.Timers;
using Shared.Business.Components.Branch.DeliveryMulti;
using Shared.Business.Components.Branch.Delivery;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PairDialog = Shared.Core.Dialog.PairDialog;
using UnitDialog = Shared.Core.Dialog.UnitDialog;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZDialogUnitTest : ContentPage
    {
        public ZDialogUnitTest()
        {
            InitializeComponent();

            // The async lambdas below are assigned to System.Action, so they run as async void:
            // the tap handler cannot await them and gets control back at each lambda's first
            // await.
            SfListViewName.ItemsSource = new List<ItemModel>
            {
                new ItemModel("Thông báo Toast")
                {
                    Action = () =>
                    {
                        // Two toasts are raised back to back so that the behaviour of consecutive
                        // toasts can be seen on screen.
                        Toast.Show("Thông báo Toast 1");
                        Toast.Show("Thông báo Toast 2");
                    }
                },
                new ItemModel("Waiting Dialog")
                {
                    Action = async () =>
                    {
                        await WaitCircle.Show();
                        await Task.Delay(3000);
                        await WaitCircle.Dismiss();
                    }
                },
                new ItemModel("Waiting Dialog có thông báo")
                {
                    Action = async () =>
                    {
                        await WaitDialog.Show("Đang đồng bộ dữ liệu");
                        await Task.Delay(3000);
                        await WaitCircle.Dismiss();
                    }
                },
                new ItemModel("Android có 1 button")
                {
                    Action = async () =>
                    {
                        // The Android variants set no theme, so they rely on whatever default
                        // theme the dialog builder uses.
                        await UnitDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Android có 1 button 1")
                            .Show();
                    }
                },
                new ItemModel("iOS có 1 button")
                {
                    Action = async () =>
                    {
                        await UnitDialog.Get()
                            .SetTheme(AbstractPopupTheme.Ios)
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .Show();
                    }
                },
                
                new ItemModel("Android có 2 button")
                {
                    Action = async () =>
                    {
                        await PairDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .Show();
                    }
                },
                
                new ItemModel("Tester ShowView")
                {
                    Action = async () =>
                    {
                        // Only passes a callback that shows a toast; whether and when it runs is
                        // decided inside BookingUtils.ShowTripCancelPopup.
                        BookingUtils.ShowTripCancelPopup(() =>
                        {
                            Toast.Show("ok");
                        });
                    }
                },
                
                new ItemModel("iOS có 2 button")
                {
                    Action = async () =>
                    {
                        // This differs from the Android two-button row only by the iOS theme and
                        // the accept-button style.
                        await PairDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetTheme(AbstractPopupTheme.Ios)
                            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                            .Show();
                    }
                },
                
                new ItemModel("Android có 3 button chiều ngang")
                {
                    Action = async () =>
                    {
                        await TripleDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetHorizontal(true)
                            .Show();
                    }
                },
                new ItemModel("Android có 3 button chiều dọc")
                {
                    Action = async () =>
                    {
                        // No title is set here, and tapping the background is configured not to
                        // close the dialog, so one of the three labelled buttons has to be chosen.
                        await TripleDialog.Get()
                            .SetCloseWhenBackgroundIsClicked(false)
                            .SetHorizontal(false)
                            .SetMessage(Strings.NoCarWithFavoriteCompany)
                            .SetAskLabel(Strings.BtnOut)
                            .SetCancelLabel(Strings.BtnBookFavoriteCompany)
                            .SetAcceptLabel(Strings.BtnBookOtherCompany)
                            .Show();
                    }
                },
                new ItemModel("iOS có 3 button chiều ngang")
                {
                    Action = async () =>
                    {
                        // The iOS three-button rows select the platform through
                        // SetAndroidOs(false) rather than SetTheme, unlike the single-button and
                        // two-button iOS rows.
                        await TripleDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetHorizontal(true)
                            .SetAndroidOs(false)
                            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                            .Show();
                    }
                },
                new ItemModel("iOS có 3 button chiều dọc")
                {
                    Action = async () =>
                    {
                        // SetHorizontal is not called here, so the layout falls back to
                        // TripleDialog's default orientation.
                        await TripleDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage("Bạn đã đồng bộ dữ liệu thành công")
                            .SetAndroidOs(false)
                            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                            .Show();
                    }
                },
                new ItemModel("Thông báo khi không lấy được vị trí")
                {
                    Action = async () =>
                    {
                        // ShowView puts an UpdateLocationPopup in the dialog body instead of a
                        // title and message, while the builder still supplies the retry and
                        // select-address button labels.
                        await PairDialog.Get()
                            .SetCloseWhenBackgroundIsClicked(true)
                            .SetCancelLabel(Strings.BtnRetry)
                            .SetAcceptLabel(Strings.SelectAddress)
                            .ShowView(new UpdateLocationPopup());
                    }
                },
                new ItemModel("Thông báo mất kết nối mạng")
                {
                    Action = async () =>
                    {
                        // The network dialog is only demonstrated offline: with
                        // NetworkAccess.Internet the row shows a toast and returns, and any other
                        // access level reaches NetworkDialog.Show.
                        if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                        {
                            Toast.Show("Thiết bị đang có kết nối mạng");
                            return;
                        }
                        await NetworkDialog.Show();
                    }
                },
                
                new ItemModel("Thông báo hủy đơn")
                {
                    Action = async () =>
                    {
                        // One AlertOrdersPopup is shared by every tick of this row's timer, so
                        // each tick calls Show on the same instance.
                        var alert = new AlertOrdersPopup();
                        // With Interval 5000 and AutoReset true the timer fires every five
                        // seconds. Each tap creates another timer, so two taps give two
                        // independent five-second sources.
                        var timer = new Timer
                        {
                            Interval = 5000,
                            AutoReset = true
                        };
                        
                        // System.Timers.Timer raises Elapsed on a thread-pool thread, so the popup
                        // call is marshalled to the UI thread through
                        // MainThread.BeginInvokeOnMainThread.
                        timer.Elapsed += (sender, args) =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // The message is built from the driver-cancel format string, a
                                // fixed name and a ten-character string from Utils.RandomString.
                                // The time is formatted as 24-hour hours:minutes followed by
                                // day/month/year.
                                alert.Show(new OrderNotifyItemViewModel(null, 500)
                                {
                                    Title = Strings.OrderCancelTitle,
                                    DisplayString = string.Format(Strings.DriverCancelOrderFormatStr, 
                                        "Demo User", Utils.RandomString(10)),
                                    DateTimeString = System.DateTime.Now.ToString("HH:mm dd/MM/yyyy")
                                });
                            });
                        };
                        // Nothing shown here stops or disposes the timer, so popups keep arriving
                        // every five seconds after the tap.
                        timer.Start();
                    }
                }
            };

            // Handles every tap on the list and runs the Action of the tapped entry.
            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Taps with no item data, or on rows that are not data records such as headers,
                // are ignored, so the cast below only sees ItemModel records.
                if (args.ItemData == null || args.ItemType != Syncfusion.ListView.XForms.ItemType.Record) return;
            
                ((ItemModel)args.ItemData).Action?.Invoke();
            };
        }

        /// <summary>
        /// Row model for the demo list: the title comes from the constructor and the behaviour is
        /// set through the object initializer.
        /// </summary>
        private class ItemModel
        {
            public ItemModel(string title)
            {
                Title = title;
            }

            public string Title { get; set; }
            /// <summary>
            /// Left null unless an initializer sets it, and the tap handler's null-conditional
            /// invoke turns such a row into a no-op.
            /// </summary>
            public System.Action Action { get; set; }
        }
    }
}
