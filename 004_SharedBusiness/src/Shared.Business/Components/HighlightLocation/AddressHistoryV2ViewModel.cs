/*
 * Wraps one AddressHistory record as a bindable view model: the constructor copies the name into
 * Text, picks the display line, and derives an icon and star color from the record's address type.
 * Setters go through SetProperty so bound views can update.
 */
using System.Collections.Generic;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.HighlightLocation
{
    public class AddressHistoryV2ViewModel : LabelViewModel<string, AddressHistory>
    {
        private string _addressDisplay;
        private string _icon;
        private Color _starColor;

        public string AddressDisplay
        {
            get => _addressDisplay;
            set => SetProperty(ref _addressDisplay, value);
        }

        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }
        
        public Color StarColor
        {
            get => _starColor;
            set => SetProperty(ref _starColor, value);
        }

        /// <summary>
        /// Static, so it is shared by every instance; it holds one icon string for each of the five
        /// listed address types.
        /// </summary>
        private static Dictionary<AddressHistoryType, string> iconDictionary = new Dictionary<AddressHistoryType, string>()
        {
            {AddressHistoryType.FAVORITE, "\uf005"},
            {AddressHistoryType.HISTORY, "\uf1da"},
            {AddressHistoryType.SCHOOL, "\uf549"},
            {AddressHistoryType.WORKING, "\uf0b1"},
            {AddressHistoryType.HOME, "\uf015"}
        };

        public AddressHistoryType AddressType { get; set; }

        public AddressHistoryV2ViewModel(AddressHistory model) : base(null)
        {
            Model = model;
            Text = model.GetAddressName();
            // With the GET_BY_ADDRESS_NAME flag on and a non-blank AddressName, that name is
            // shown; a blank name falls back to FormatAddress even when the flag is on.
            AddressDisplay = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(model.AddressName)
                ? model.AddressName
                : model.FormatAddress;
            Icon = iconDictionary.TryGet(model.AddressType);
            AddressType = model.AddressType;
            // Only FAVORITE entries get the yellow star; every other type gets white.
            StarColor = model.AddressType == AddressHistoryType.FAVORITE ? Colors.ColorYellowMain : Color.White;
        }
    }
}
