/*
 * Holds the search page's current mode: heading and placeholder text, the favorite slot being
 * edited, the history type and server id used when storing, and whether the favorite row is
 * visible. Title, PlaceHolder and IsVisibleFavorite raise change notifications; the others do not.
 */
using Shared.Core.MVVM;
using Shared.Connect.Constant;

namespace Shared.Business.Components.Search
{
    public class SearchPageKindViewModel : BindableBase
    {
        private string _title;
        private string _placeHolder;
        private bool _isVisibleFavorite;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string PlaceHolder
        {
            get => _placeHolder;
            set => SetProperty(ref _placeHolder, value);
        }

        public FavoriteSearch FavoriteSearch { get; set; }
        public bool IsVisibleFavorite
        {
            get => _isVisibleFavorite;
            set => SetProperty(ref _isVisibleFavorite, value);
        }

        public AddressHistoryType AddressHistoryType { get; set; }
        public string ServerId { get; set; }

        /// <summary>
        /// The favorite row starts visible only in plain search mode (None).
        /// </summary>
        public SearchPageKindViewModel(FavoriteSearch favoriteSearch)
        {
            FavoriteSearch = favoriteSearch;
            IsVisibleFavorite = favoriteSearch == FavoriteSearch.None;
        }
    }
}
