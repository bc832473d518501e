/*
 * Backs an About screen. The constructor wires three commands, to the developer page, the app
 * store and the platform share sheet, then fills display strings, lists and a store link from
 * localized resources and app info. All values are set once at construction, and the
 * auto-properties raise no change notification of their own.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Business.Resources;

namespace Shared.Business.Components.Support
{
    public class AboutViewModel : ViewModel
    {
        public string AppVersion { get; set; }
        public string SloganName { get; set; }
        public string AppName { get; set; }
        public string QrCodeUrl { get; set; }
        public DelegateCommand SendRatingCommand { get; set; }
        public DelegateCommand SendSharingCommand { get; set; }
        public DelegateCommand DeveloperCommand { get; set; }
        public ObservableCollection<string> SharingItemList { get; set; }
        public ObservableCollection<string> AboutTextView { get; set; }
        public LabelViewModel SubHeader { get; set; }
        public LabelViewModel SubFooter { get; set; }
        public LabelViewModel TextThanks { get; set; }

        public AboutViewModel()
        {
            SendRatingCommand = new DelegateCommand(SendRatingExecute);

            SendSharingCommand = new DelegateCommand(SendSharingExecute);
            // Runs after the commands are created and fills the lists, version text, names and QR
            // link that the view binds to.
            GenerateSharingItemItemInfo();

            DeveloperCommand = new DelegateCommand(DeveloperExecute);

            var subHeaderText = Strings.AboutSubHeader;
            // Each label hides itself when its resource text is null, empty or whitespace, so a
            // blank string removes that line.
            SubHeader = new LabelViewModel()
            {
                Text = subHeaderText,
                IsVisible = !string.IsNullOrWhiteSpace(subHeaderText)
            };

            var subFooterText = Strings.AboutSubFooter;
            SubFooter = new LabelViewModel()
            {
                Text = subFooterText,
                IsVisible = !string.IsNullOrWhiteSpace(subFooterText)
            };

            string textThank = Strings.AboutThanks;
            TextThanks = new LabelViewModel()
            {
                Text = textThank,
                IsVisible = !string.IsNullOrWhiteSpace(textThank)
            };
        }

        private void GenerateSharingItemItemInfo()
        {
            SharingItemList = Strings.AboutContentAll.ToObservableCollection();
            AboutTextView = Strings.AboutTextView.ToObservableCollection();
            // The app's version string is placed into the resource's format slot; for example,
            // "2.1.0" fills {0}.
            AppVersion = string.Format(Strings.HelpAboutVersionApp, AppInfo.Version);
            SloganName = Strings.SloganName;
            AppName = Strings.AppName;
            // Built from ConfigSystem.HomeStore with SessionStore.Net.Admin, the same expression
            // the share command evaluates again when tapped.
            QrCodeUrl = ConfigSystem.HomeStore.Formats(SessionStore.Net.Admin);
        }

        private void DeveloperExecute()
        {
            PageMap.ToDeveloper();
        }
        private void SendRatingExecute()
        {
            NativeHelperService.OpenAppStore();
        }

        /// <summary>
        /// Async void lets the command await the share sheet; nothing here catches an exception
        /// thrown by RequestAsync.
        /// </summary>
        private async void SendSharingExecute()
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = ConfigSystem.HomeStore.Formats(SessionStore.Net.Admin),
                Title = Strings.AboutBtnShare
            });
        }
    }
}
