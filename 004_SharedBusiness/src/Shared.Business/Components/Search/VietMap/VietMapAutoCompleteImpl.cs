/*
 * Place auto-complete backed by the VietMap API. The constructor writes the default API URL into
 * the supplied config when its Url is blank, which mutates the caller's object.
 * GetPlaceAutocomplete delegates the request to VietMapSearchAddressController and converts each
 * returned feature to a BaAddress.
 */
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Components.Search.ValneFen;
using Shared.Core.Log;
using System.Linq;
using Syncfusion.DataSource.Extensions;
using Newtonsoft.Json;
using Syncfusion.XForms.Border;

namespace Shared.Business.Components.Search.VietMap
{
    public class VietMapAutoCompleteImpl : AbstractAutoComplete
    {
        const string Url = "https://maps.vietmap.vn/api";
        
        public VietMapAutoCompleteImpl(SearchAutoCompleteConfig config) : base(config)
        {
            if (string.IsNullOrWhiteSpace(config.Url))
            {
                config.Url = Url;
            } 
        }
        public async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText,SearchAutoCompleteConfig type, SearchAddressPageParams addressPageParams, long requestId = 0)
        {
            try
            {
                var results = await VietMapSearchAddressController.Get(type).GetSearchAddress(searchText,type, addressPageParams);
                // A result is used only when the code is "OK" and at least one feature came back.
                // Any other response, or any exception, returns null.
                if (results != null && results.Code == "OK" && results.Data != null  && results.Data.Features.Count > 0)
                {
                    return new AutoCompleteCache
                    {
                        DataSet = results.Data.Features.Select(item => item.ToBaAddress()).ToObservableCollection(),
                        RequestId = requestId
                    };
                }
            }
            catch (System.Exception e)
            {
                Logger.Debug("BACHK_SearchAddress_Error: ",e);
            }

            return null;
        }
    }
}
