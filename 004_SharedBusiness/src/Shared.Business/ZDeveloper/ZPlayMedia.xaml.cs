/*
 * Page that lists two raw media entries. Tapping an entry stops any current playback and plays
 * that entry. Playback is also stopped when the page disappears or the back button is pressed.
 */
using Shared.Business.Components.General;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZPlayMedia : ContentPage
    {
        public ZPlayMedia()
        {
            InitializeComponent();

            // Each tuple pairs a resource name (Item1) with a callback (Item2).
            SfListViewName.ItemsSource = new System.Collections.Generic.List<System.Tuple<string, System.Action<string>>>
            {
                new System.Tuple<string, System.Action<string>>(Raws.RalririxDispatched, (s) =>
                {
                }),
                new System.Tuple<string, System.Action<string>>(Raws.RalririxRingtone, (s) =>
                {
                })
            };

            SfListViewName.ItemTapped += (sender, args) =>
            {
                var playItem = args.ItemData as System.Tuple<string, System.Action<string>>;
                // Stop runs before Play, so the previous entry is halted before the tapped one
                // starts.
                MediaManager.Current.Stop();
                MediaManager.Current.Play(playItem.Item1, 10, 10, true);
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This covers leaving the page by any kind of navigation, not only the back button.
            MediaManager.Current.Stop();
        }

        protected override bool OnBackButtonPressed()
        {
            Logger.Debug("OnBackButtonPressed =======");
            // Playback stops before the base result is returned, and that result tells
            // Xamarin.Forms whether the back press was handled.
            MediaManager.Current.Stop();

            return base.OnBackButtonPressed();
        }

    }
}
