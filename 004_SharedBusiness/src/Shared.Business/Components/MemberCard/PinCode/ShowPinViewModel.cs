/*
 * Shows a PIN in an entry that starts masked, with an icon that toggles the masking and a label
 * that opens a PIN-change page. UpdateParam supplies the serial, PIN and change callback. It must
 * run before the label is tapped, because that handler reads the stored parameter. A PIN returned
 * from the change page is written into the entry and passed on to the caller's callback.
 */
using System;
using Shared.Business.Base;
using Shared.Core.Network;
using Shared.Core.MVVM;
using Shared.Core;
using Shared.Core.Resources;
using Xamarin.CommunityToolkit.Core;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public class ShowPinViewModel : BaseViewModel
    {
        private IconViewModel _eyeIcon;
        private LabelViewModel _changePinBtnVm;
        private EntryRequireViewModel _entryText;
        private ShowPinParam _param;
        public IconViewModel EyeIcon 
        { 
            get
            {
                return _eyeIcon;
            }
            set 
            {
                SetProperty(ref _eyeIcon, value);
            }
        }
        public EntryRequireViewModel EntryText
        {
            get
            {
                return _entryText;
            }
            set 
            {
                SetProperty(ref _entryText, value);
            }
        }
        public LabelViewModel ChangePinBtnVm {
            get
            {
                return _changePinBtnVm;
            }
            set 
            {
                SetProperty(ref _changePinBtnVm, value);
            }
        }
        public DelegateCommand BackCommand { get; set; }
        public ShowPinViewModel()
        {            
            BackCommand = new DelegateCommand(() => PageMap.Back());
            ChangePinBtnVm = new LabelViewModel()
            {
                Text = Shared.Core.Resources.Strings.ChangePinTitle,
                IsVisible = true,
                CommandExecute = ChangePinBtnTappedExecute
            };
            // Starts with the same glyph and gray color that ViewPin uses for the masked state,
            // matching IsPassword = true set below.
            EyeIcon = new IconViewModel()
            {
                Source = "\uF070",
                IconColor = Color.Gray,
                Command = new DelegateCommand(() =>
                {
                    // Passes the negation of the current masking, so each tap flips it; EntryText
                    // is read at tap time, after the constructor has assigned it.
                    ViewPin(!EntryText.IsPassword);
                })
            };
            EntryText = new EntryRequireViewModel()
            {
                IsPassword = true
            };
        }

        public void UpdateParam(ShowPinParam param)
        {
            _param = param;
            EntryText.Text = _param.PinCode;
        }

        private void ChangePinBtnTappedExecute()
        {
            // Masks the PIN again before leaving for the change page.
            ViewPin(true);

            var changePinParam = new ChangePinParam()
            {
                Serial = _param.Serial,
                CurrentPin = _param.PinCode,
                Callback = (string s) =>
                {
                    // Runs when the change page reports a new PIN: the entry shows it, and the
                    // caller's callback, if set, receives it.
                    EntryText.Text = s;
                    _param.ChangePinCallback?.Invoke(s);
                }
            };
            PageMap.Next(new ChangePinPageV3(changePinParam));            
        }

        /// <summary>
        /// The argument is the masked state, not visibility: true hides the PIN and restores the
        /// gray glyph, while false reveals it in the primary color.
        /// </summary>
        private void ViewPin(bool b)
        {
            EntryText.IsPassword = b;
            EyeIcon.Source = EntryText.IsPassword ? "\uF070" : "\uF06E";
            EyeIcon.IconColor = EntryText.IsPassword ? Color.Gray : Colors.Primary;
        }
    }
    public class ShowPinParam
    {
        public string Serial { get; set; }
        public string PinCode { get; set; }
        public Action<string> ChangePinCallback { get; set; }
    }
}
