/*
 * Shared search types: a view-model hook that receives synced favorite addresses with an error
 * flag, the favorite slot kinds, the From/To search source, and the speech callback statuses.
 */
using System.Collections.Generic;

namespace Shared.Business.Components.Search
{
    public interface ISearchAddressPageViewModel<T>
    {
        void UpdateSyncFavoriteAddress(List<T> addressHistories, bool isError = false);
    }

    public enum FavoriteSearch
    {
        None,
        Home,
        Work,
        School,
        NotLocation
    }

    public enum SourceSearch
    {
        From,
        To
    }

    public enum CallbackStatus
    {
        SpeechStart,
        SpeechFinish,
        SpeechError,
        TextUpdated
    }
}
