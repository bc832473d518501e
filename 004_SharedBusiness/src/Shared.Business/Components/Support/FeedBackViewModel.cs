/*
 * View model of a feedback form. Sending checks that the content is not blank and the device is
 * online, then submits the title and content with the session user's phone and password. On
 * success it clears both fields, thanks the user and navigates back; on failure it shows a toast.
 * The hotline command dials a configured number, and the hotline is visible only when that number
 * is not blank.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Support
{
    public class FeedBackViewModel : ViewModel
    {
        private string _feedBackTitle;
        private string _fbContent;

        public FeedBackViewModel()
        {
            SendFeedbackCommand = new DelegateCommand(SendFeedbackExecute, 1000);
            HotLineCommand = new DelegateCommand(() => Utils.CallPhone(ConfigParam.GetString(ConfigParam.FeedbackHotline)), 1000);
        }

        public DelegateCommand SendFeedbackCommand { get; }

        public DelegateCommand HotLineCommand { get; }

        /// <summary>
        /// Read from config on every access; no change notification is raised for it.
        /// </summary>
        public bool IsVisibleHotLine => !string.IsNullOrWhiteSpace(ConfigParam.GetString(ConfigParam.FeedbackHotline));

        public string FeedBackTitle
        {
            get => _feedBackTitle;
            set => SetProperty(ref _feedBackTitle, value);
        }

        public string FbContent
        {
            get => _fbContent;
            set => SetProperty(ref _fbContent, value);
        }

        private async void SendFeedbackExecute()
        {
            // Only the content is required; an empty title is sent as it is.
            if (string.IsNullOrWhiteSpace(FbContent))
            {
                Toast.Show(Strings.FeedbackContentHint);
                return;
            }

            if (!IsNetConnected())
            {
                Toast.Show(Strings.NotNetwork);
                return;
            }

            await new AppFeedbackController().IsWaiting(true)
                .OnSubscribe(new AppFeedbackRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Title = FeedBackTitle,
                    Content = FbContent
                })
                .OnError((i, response) => Toast.Show(Strings.FeedbackFail))
                .OnComplete(response =>
                {
                    // The setters go through SetProperty, so the bound fields are cleared before
                    // the page is left.
                    FeedBackTitle = string.Empty;
                    FbContent = string.Empty;
                    Toast.Show(Strings.ThankYouContent);
                    PageMap.Back();
                });
        }
    }
}
