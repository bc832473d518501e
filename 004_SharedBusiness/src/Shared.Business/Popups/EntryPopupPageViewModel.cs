/*
 * Backs a popup that takes a text entry. Bound properties hold the entered password, a subtitle,
 * focus and whether the delete control shows. Three commands clear the text, close the popup, or
 * close it and pass the text to a callback the caller supplies.
 */
using System;
using System.Runtime.CompilerServices;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Essentials;

namespace Shared.Business.Popups
{
    public class EntryPopupPageViewModel : ViewModel
    {
        #region variables
        bool _visibilityDelete;
        bool _isFocused;
        string _subTitle;
        string _password;

        #endregion

        #region properties

        public bool VisibilityDelete
        {
            get => _visibilityDelete;
            set => SetProperty(ref _visibilityDelete, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public bool IsFocused
        {
            get => _isFocused;
            set => SetProperty(ref _isFocused, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public DelegateCommand ClearTextCommand { get; set; }

        public DelegateCommand DismissCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }

        /// <summary>
        /// Gets the entered Password when AcceptCommand runs; if it is left null, accepting only
        /// closes the popup.
        /// </summary>
        public Action<string> Callback { get; set; }

        #endregion


        public EntryPopupPageViewModel()
        {
            // The delete control starts hidden, and ClearTextCommand hides it again after emptying
            // the text.
            VisibilityDelete = false;
            ClearTextCommand = new DelegateCommand(() =>
            {
                Password = "";
                VisibilityDelete = false;

            }, 500);

            DismissCommand = new DelegateCommand(() => { _ = LfPopupPage.DismissAsync(); }, 500);

            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Set here rather than in the constructor, so it is raised each time the view is
            // created.
            IsFocused = true;
        }

        private void AcceptExecute()
        {
            // Dismissal is started without awaiting it, so Callback runs with the current Password
            // while the popup may still be closing.
            _ = LfPopupPage.DismissAsync();
            Callback?.Invoke(Password);
        }

    }
}
