/*
 * A second geocoding provider built on the fluent SearchController and Add2GeoController clients.
 * It picks a search location, posts the text with the configured API key, and maps each hit to a
 * BaAddress in an AutoCompleteCache tagged with the request id. Its GetPlaceDetail resolves an
 * address's KindName through Add2Geo behind a wait circle. Unlike the first provider, it sends the
 * location for both From and To searches, as flat Lat and Lng fields.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Connect.BASearch;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.ValneFenV2
{
    public class ValneFenV2AutoCompleteImpl : AbstractAutoComplete
    {
        private const string Url = "http://geocodinggateway.example:8080";
        
        /// <summary>
        /// A blank or whitespace Url is replaced with the default in the passed config object
        /// itself.
        /// </summary>
        public ValneFenV2AutoCompleteImpl(SearchAutoCompleteConfig config) : base(config)
        {
            if (string.IsNullOrWhiteSpace(config.Url))
            {
                config.Url = Url;
            }
        }
        
        public override async Task<AutoCompleteCache> GetPlaceAutocomplete(string key,
            SearchAddressPageParams param, long requestId = 0)
        {
            // A null or IsOrigin current address falls back to DefaultAddress; when both are null,
            // the search centers on 0, 0.
            var address = param.CurrentAddress;
            if (address == null || address.IsOrigin())
            {
                address = param.DefaultAddress;
            }
            var latLng = new LatLng { Lat = address?.Lat ?? 0, Lng = address?.Lng ?? 0 };
            
            var response = await new SearchController()
                .SetUrl(Config.Url)
                .Post(new HttpRequest<SearchViewRequest, HttpHeader>
                {
                    Headers = new HttpHeader { ApiKey = Config.Key },
                    Body = new SearchViewRequest
                    {
                        Keys = key,
                        Distance = param.Source == SourceSearch.From ? Config.Distance : Config.ToDistance,
                        Size = Config.Size,
                        Lat = latLng.Lat,
                        Lng = latLng.Lng
                    }
                });
            if (response != null && response.Status && !response.Data.Empty())
            {
                return new AutoCompleteCache
                {
                    DataSet = response.Data.Select(ConvertBaAddress)
                        .ToObservableCollection(),
                    RequestId = requestId
                };
            }

            return null;
        }

        private async Task<BaAddress> GetPlaceDetail(string key)
        {
            var response = await new Add2GeoController()
                .SetUrl(Config.Url)
                .Post(new HttpRequest<Add2GeoRequest, HttpHeader>
                {
                    Headers = new HttpHeader { ApiKey = Config.Key },
                    Body = new Add2GeoRequest { Keys = key }
                });
            if (response != null && response.Status && !response.Data.Empty())
            {
                // The length check runs after the request, so a key shorter than
                // GetRequestMinLength() still causes a call but yields null. For example, with a
                // minimum of 3, the key "ab" returns null.
                if (key.Length < GetRequestMinLength())
                {
                    return null;
                }
                return ConvertBaAddress(response.Data.FirstOrDefault());
            }

            return null;
        }

        /// <summary>
        /// No Name or Address fallback happens here; missing coordinates become 0.
        /// </summary>
        private BaAddress ConvertBaAddress(SearchAddressModel model)
        {
            var coords = model.GetFirstCoords();
            return new BaAddress
            {
                Lat = coords?.Lat.Float() ?? 0,
                Lng = coords?.Lng.Float() ?? 0,
                Name = model.Name,
                FormattedAddress = model.Address,
                KindName = model.Searchstr
            };
        }

        public override async Task<BaAddress> GetPlaceDetail(BaAddress address)
        {
            // A null address, or one without KindName, is returned as is and no request is made.
            if (string.IsNullOrEmpty(address?.KindName))
            {
                return address;
            }

            await WaitCircle.Show();
            var newAddress = await GetPlaceDetail(address.KindName);
            await WaitCircle.Dismiss();
            return SearchUtils.AssignToView(address, newAddress, Config.IsFoundAdds);
        }
    }
}
