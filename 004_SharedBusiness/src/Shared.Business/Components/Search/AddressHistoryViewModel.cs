/*
 * Wraps one stored AddressHistory record as a list row for the address search screen. The
 * record-taking constructor derives every display value once: the title from GetAddressName, a
 * secondary line, an icon string picked by address type, and a star color. RemoveAddress later
 * detaches the record and turns the row into an "add address" placeholder. The three commands are
 * plain settable properties, so whoever builds the row must assign them.
 */
using System.Collections.Generic;

using Shared.Business.Config;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;

using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public partial class AddressHistoryViewModel : LabelViewModel<string, AddressHistory>
    {
        /// <summary>
        /// Lookup from record type to icon string, used only by the model constructor;
        /// AddressHistoryType.Default has no entry here, so such records get whatever TryGet
        /// returns for a missing key.
        /// </summary>
        private static readonly Dictionary<AddressHistoryType, string> iconDictionary =
            new Dictionary<AddressHistoryType, string>
            {
                { AddressHistoryType.Favorite, "\uF005" },
                { AddressHistoryType.Recent, "\uF1DA" },
                { AddressHistoryType.Augment, "\uF549" },
                { AddressHistoryType.Work, "\uF0B1" },
                { AddressHistoryType.SearchAddress, "\uF015" },
            };

        private string _addressDisplay;

        /// <summary>
        /// hiển thị view lớn: tên địa chỉ
        /// </summary>
        public string AddressDisplay
        {
            get => _addressDisplay;
            set => SetProperty(ref _addressDisplay, value, nameof(AddressDisplay));
        }

        private string _icon;

        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value, nameof(Icon));
        }

        /// <summary>
        /// Yellow only for Favorite records and white for every other type; assigned once in the
        /// model constructor.
        /// </summary>
        public Color StarColor
        {
            get => _starColor;
            set => SetProperty(ref _starColor, value, nameof(StarColor));
        }

        /// <summary>
        /// Copied from the record so the type is still known after RemoveAddress sets Model to
        /// null.
        /// </summary>
        public AddressHistoryType AddressType { get; set; }

        public AddressHistoryViewModel() : base()
        {
        }

        public AddressHistoryViewModel(AddressHistory model) : base()
        {
            Model = model;
            Text = model.GetAddressName();
            // AddressName is shown only when the GET_BY_ADDRESS_NAME flag is on and the name is
            // not blank; otherwise FormatAddress is shown. For example, with the flag on and
            // AddressName "  ", FormatAddress is displayed.
            AddressDisplay = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME", false) &&
                             !string.IsNullOrWhiteSpace(model.AddressName)
                ? model.AddressName
                : model.FormatAddress;
            Icon = iconDictionary.TryGet(model.AddressType);
            AddressType = model.AddressType;
            StarColor = model.AddressType == AddressHistoryType.Favorite ? Shared.Business.Resources.Colors.ColorYellowMain : Color.White;
        }

        public DelegateCommand AddCommand { get; set; }
        public DelegateCommand EditCommand { get; set; }
        public DelegateCommand RemoveCommand { get; set; }

        /// <summary>
        /// If no record is attached, only the caller's message is toasted and nothing changes, so a
        /// second call after a successful removal toasts. Otherwise the record is dropped and the
        /// secondary line is reset, while Text, Icon and AddressType keep their old values.
        /// </summary>
        public void RemoveAddress(string alertEmpty)
        {
            if (Model == null)
            {
                Toast.Show(alertEmpty, ToastDuration.Short);
                return;
            }

            Model = null;
            AddressDisplay = Strings.SearchAddAddress;
        }
    }
}
