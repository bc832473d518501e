/*
 * Builds a developer list of labelled test actions, where tapping one returns to the root page,
 * waits half a second, then runs that action. The only action builds a login acknowledgement
 * message with status 0 and passes it straight to the booking view model's TCP handler, bypassing
 * any socket.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Syncfusion.ListView.XForms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Tcp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TcpMessagePage : ContentPage
    {
        public TcpMessagePage()
        {
            InitializeComponent();

            // Each tuple pairs a display label, the message type name and its numeric value, with
            // the action run on tap.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>($"{BaMessageType.Ack2101} - {(int) BaMessageType.Ack2101}",
                    () =>
                    {
                        var message = new AckLoginMessage2101 {LoginStatus = (byte) 0};
                        var bam = new BaMessage(message)
                        {
                            Type = BaMessageType.Ack2101,
                            Time = DateTime.Now.CurrentSeconds()
                        };
                        // Reaches the handler through the view model held on DeveloperPage.
                        DeveloperPage.BookingPageViewModel.ViewCarTcpProcess.HandleReceivedMessage(bam);
                    })
            };

            SfListViewName.ItemTapped += async (sender, args) =>
            {
                // Taps on non-record rows, such as headers or group rows, and taps without data
                // run nothing.
                if (args.ItemData == null || args.ItemType != ItemType.Record) return;

                await Navigation.PopToRootAsync();

                // The action starts only after the pop has finished and this fixed pause.
                await Task.Delay(500);

                ((Tuple<string, Action>)args.ItemData).Item2?.Invoke();
            };
        }
    }
}
