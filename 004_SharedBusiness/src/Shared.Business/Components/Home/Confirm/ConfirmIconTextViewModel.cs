/*
 * Holds a bindable text and its color for one icon-and-text item of the confirm screen. The color
 * starts as the dark text color, and ActiveColor switches it between red and the promotion text
 * color, raising change notices through SetProperty.
 */
using System;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm.BookSchedule;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.XForms.Core;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmIconTextViewModel: ViewViewModel<string>
    {
        private string _text;

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        private Color _textColor;

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public void ActiveColor(bool b)
        {
            // True picks red and false picks the promotion text color. Both go through the
            // TextColor setter, so bound views repaint.
            TextColor = b ? Color.Red : Colors.ConfirmPromotionTextColor;
        }

        public ConfirmIconTextViewModel(Action action = null) : base(action, 500)
        {
            // Set on the backing field, not the property, so building the object raises no change
            // notice.
            _textColor = Colors.TextColorDark;
        }
    }
}
