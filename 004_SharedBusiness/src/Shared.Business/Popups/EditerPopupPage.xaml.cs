/*
 * A bottom popup for editing one piece of text, seeded from an EditorPopupParam and returned
 * through its callback. The page passes the parameter to its view model, which copies the
 * subtitle, placeholder and current text into a debounced entry and focuses it when the view is
 * created. Accepting closes the popup and passes the text to the callback, while dismissing closes
 * it without calling back.
 */
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Rg.Plugins.Popup.Pages.PopupPage;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditorPopupPage : BottomPopupPage
    {
        public EditorPopupPage(EditorPopupParam param)
        {
            InitializeComponent();
            // The binding context is read only after InitializeComponent runs, and the caller's
            // parameter is then applied to it.
            var viewModel = this.BindingContext.CastObject<EditorPopupPageViewModel>();
            viewModel.UpdateParam(param);
        }
    }

    public class EditorPopupPageViewModel : ViewModel
    {
        string _subTitle;

        EntryViewModel _reason;

        EditorPopupParam _param;

        public EntryViewModel Reason
        {
            get => _reason;

            set => SetProperty(ref _reason, value);
        }

        public string SubTitle
        {
            get => _subTitle;

            set => SetProperty(ref _subTitle, value);
        }

        public DelegateCommand DismissCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }

        public EditorPopupPageViewModel()
        {
            DismissCommand = new DelegateCommand(() => { LfPopupPage.DismissAsync(); });

            AcceptCommand = new DelegateCommand(AcceptExecute);

            // The entry updates with a 500 millisecond debounce, and its text is what
            // AcceptExecute returns.
            Reason = new EntryViewModel(debounceMilliseconds: 500);
        }

        public void UpdateParam(EditorPopupParam param)
        {
            _param = param;

            SubTitle = param.SubTitle;

            // A null PlaceHolder falls back to the subtitle, but an empty string is kept as it is.
            Reason.Placeholder = param.PlaceHolder ?? SubTitle;

            Reason.Text = param.CurrentText;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            Reason.IsFocused = true;
        }

        void AcceptExecute()
        {
            // Dismissal starts here but is not awaited before the callback runs, and UpdateParam
            // must already have set _param.
            LfPopupPage.DismissAsync();

            _param.Callback?.Invoke(Reason.Text);
        }
    }

    public class EditorPopupParam
    {
        public string SubTitle { get; set; }

        public string PlaceHolder { get; set; }

        public string CurrentText { get; set; }

        /// <summary>
        /// Called only on accept, and may be null.
        /// </summary>
        public Action<string> Callback { get; set; }

        public EditorPopupParam(string subTitle, Action<string> callback)
        {
            SubTitle = subTitle;

            Callback = callback;
        }
    }
}
