/*
 * Base for search autocomplete providers: it keeps the config passed at construction for
 * subclasses and offers virtual hooks they override. By default there are no suggestions, queries
 * need at least 3 characters, and place detail hands the address back unchanged.
 */
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    /// <summary>
    ///  liên kết với API tìm kiếm
    /// </summary>
    public abstract class AbstractAutoComplete
    {
        protected SearchAutoCompleteConfig Config { get; private set; }

        protected AbstractAutoComplete(SearchAutoCompleteConfig config)
        {
            Config = config;
        }

        public virtual Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText,
            SearchAddressPageParams addressPageParams, long requestId = 0L)
        {
            // The default returns null rather than a Task, so suggestions exist only where a
            // subclass overrides this.
            return null;
        }

        public virtual int GetRequestMinLength()
        {
            return 3;
        }

        /// <summary>
        /// Load detail id
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public virtual Task<BaAddress> GetPlaceDetail(BaAddress address)
        {
            // The default performs no lookup and wraps the same address in a completed task.
            return Task.FromResult(address);
        }
    }
}
