/*
 * Item model for one favourite address entry, adding icon, type name, placeholder, FavoriteSearch
 * and AddressHistoryType to a LabelViewModel over AddressHistory.
 */
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Search
{
    public class FavoriteAddressModel : LabelViewModel<string, AddressHistory>
    {
        public string Icon { get; set; }
        public string AddressTypeName { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        public AddressHistoryType AddressHistoryType { get; set; }
        public string PlaceHolder { get; set; }

        /// <summary>
        /// Passes no action and 500L to the base constructor.
        /// </summary>
        public FavoriteAddressModel()
            : base((System.Action)null, 500L)
        {
        }
    }
}
