/*
 * Opens the image at the given path in a Syncfusion editor, replaces Reset with a text Back item,
 * and reports saves to the caller. The saving event stores the image bytes in a field, then the
 * saved event passes the location and those bytes to the callback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using FFImageLoading;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ToolbarItem = Syncfusion.SfImageEditor.XForms.ToolbarItem;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditImagePage
    {
        private readonly EditImageParam _param;
        /// <summary>
        /// Filled during ImageSaving and read at ImageSaved; stays null if the stream was null.
        /// </summary>
        private byte[] _stream;

        private const string BackBtnKey = "BackBtn";
        private const string SaveBtnKey = "Save";

        public EditImagePage(EditImageParam param)
        {
            InitializeComponent();

            _param = param;
            XEditor.Source = param.ImagePath;

            UpdateToolbar();
        }

        private void UpdateToolbar()
        {
            var items = XEditor.ToolbarSettings.ToolbarItems;

            // First throws if no toolbar item is named Reset.
            var tb = items.First((item) => item.Name == "Reset");
            items.Remove(tb);
            var index = 0;

            var backBtn = new HeaderToolbarItem
            {
                Name = BackBtnKey,
                Text = "Back",
                Icon = "",
                IconHeight = 0,
            };
            
            // Index 0 puts Back at the head of the toolbar.
            items.Insert(index, backBtn);

            XEditor.ToolbarSettings.ToolbarItemSelected += ToolbarSettings_ToolbarItemSelected;
        }

        void ToolbarSettings_ToolbarItemSelected(object sender, ToolbarItemSelectedEventArgs e)
        {
            if (e.ToolbarItem.Name == BackBtnKey)
            {
                // Handling Custom Toolbar Item selection
                PageMap.Back();
            }
        }

        public override async void OnCreateView()
        {
            // Closes every open popup before asking for permission to write photos.
            await LfPopupPage.DismissAll();
           await PermissionUtils.RequestWritePhotos();
        }

        private void XEditor_OnImageSaved(object sender, ImageSavedEventArgs args)
        {
            // Runs on the UI thread and does nothing without a parameter or callback.
            Device.BeginInvokeOnMainThread(() => { _param?.Callback?.Invoke(args.Location, _stream); });
        }

        private void XEditor_OnImageSaving(object sender, ImageSavingEventArgs args)
        {
            try
            {
                // A copy failure is only logged, so _stream keeps its earlier value.
                _stream = args.Stream?.ToByteArray();
            }
            catch (Exception e)
            {
                Console.WriteLine(@"XEditor_OnImageSaving =>>>>>>>>>>>>{0}", e.Message);
            }
        }
    }

    /// <summary>
    /// Holds the image to open and a callback that gets the saved location and bytes.
    /// </summary>
    public class EditImageParam
    {
        public string ImagePath { get; set; }
        public Action<string, byte[]> Callback { get; set; }
    }
}
