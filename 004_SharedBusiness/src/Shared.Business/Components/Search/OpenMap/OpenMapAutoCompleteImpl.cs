/*
 * Supplies address autocomplete and place lookup for the search page by calling the two OpenMap
 * controllers against one base URL held in the shared config. GetPlaceAutocomplete returns
 * suggestion rows that carry only a name, text and place id, with coordinates left at zero.
 * GetPlaceDetail later resolves a chosen row's place id through GetLocationByPlaceId to fill in
 * the coordinates. Both network paths log and swallow exceptions, so callers receive null rather
 * than an error.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.OpenMap
{
    public class OpenMapAutoCompleteImpl : AbstractAutoComplete
    {
        /// <summary>
        /// Default base URL; the endpoint formats below append /autocomplete and /place to
        /// whichever base Config.Url holds.
        /// </summary>
        private const string Url = "https://maphub.example/OpenMap";
        private const string AutoComplete = "{0}/autocomplete";
        private const string Place = "{0}/place";

        public OpenMapAutoCompleteImpl(SearchAutoCompleteConfig config) : base(config)
        {
            // Writes the default into the passed config object itself, so anything else holding
            // that same config sees the changed Url.
            if (string.IsNullOrWhiteSpace(config.Url))
            {
                config.Url = Url;
            }
        }

        public override async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText,
            SearchAddressPageParams addressPageParams, long requestId = 0)
        {
            try
            {
                // Takes the current address when IsCurrentLocation is set and the default one
                // otherwise. It swaps to the other address when the first is null or at the
                // origin. If both are missing, lat and lon become 0.
                var address = Config.IsCurrentLocation
                    ? addressPageParams.CurrentAddress
                    : addressPageParams.DefaultAddress;
                if (address == null || address.IsOrigin())
                {
                    address = Config.IsCurrentLocation
                        ? addressPageParams.DefaultAddress
                        : addressPageParams.CurrentAddress;
                }

                var request = new OpenMapAutoRequest()
                {
                    Apikey = Config.Key,
                    Lat = address?.Lat ?? 0f,
                    Lon = address?.Lng ?? 0f,
                    Text = searchText,
                    Radius = Config.Distance
                };
                var openMapAutoCompleteController = new OpenMapAutoCompleteController();
                var autocomplete =
                    await openMapAutoCompleteController.Get(string.Format(AutoComplete, Config.Url), request);
                // A null response, a null list and an empty list all give null rather than an
                // empty cache.
                if (autocomplete?.Predictions == null || autocomplete.Predictions.Count == 0)
                {
                    return null;
                }

                // Coordinates stay at 0 here and are filled only when GetPlaceDetail looks up the
                // PlaceId. A prediction without structured_formatting throws inside this select,
                // lands in the catch and returns null. The requestId is copied into the result
                // unchanged.
                return new AutoCompleteCache()
                {
                    DataSet = autocomplete.Predictions.Select(item => new Models.BaAddress()
                    {
                        Name = item.StructuredFormatting.MainText,
                        FormattedAddress = item.StructuredFormatting.SecondaryText ?? item.Description,
                        Lat = 0,
                        Lng = 0,
                        PlaceId = item.PlaceId,
                    }).ToObservableCollection(), 
                    RequestId = requestId
                };
            }
            catch (Exception e)
            {
                Logger.Debug("OpenMapAutoCompleteImpl GetPlaceAutocomplete: ", e.Message);
            }

            return null;
        }

        public override async Task<Models.BaAddress> GetPlaceDetail(Models.BaAddress address)
        {
            // Rows without a place id are returned as they are, with no network call.
            if (string.IsNullOrEmpty(address.PlaceId))
            {
                return address;
            }

            await WaitCircle.Show();
            // GetLocationByPlaceId catches its own exceptions, so Dismiss is still reached after
            // it. When the lookup fails, newAddress is either null or an empty address, and it is
            // passed to AssignToView in either case.
            var newAddress = await GetLocationByPlaceId(address.PlaceId, Config);
            await WaitCircle.Dismiss();

            return SearchUtils.AssignToView(address, newAddress, Config.IsFoundAdds);
        }

        private async Task<Models.BaAddress> GetLocationByPlaceId(string placeId, SearchAutoCompleteConfig type)
        {
            try
            {
                var result = new Models.BaAddress();

                var openMapPlaceController = new OpenMapPlaceController();
                // The key comes from the type parameter but the base URL comes from Config;
                // GetPlaceDetail passes Config for both.
                var openMapPlaceResponse = await openMapPlaceController.Get(string.Format(Place, Config.Url),
                    new OpenMapPlaceRequest()
                    {
                        Apikey = type.Key,
                        Ids = placeId
                    });
                // A null response yields an empty address. An exception, such as one from a
                // missing result or geometry, yields null instead, so the two failures reach
                // AssignToView differently.
                if (openMapPlaceResponse == null)
                {
                    return result;
                }

                var openPlaceResultModel = openMapPlaceResponse.Result;
                Logger.Debug("API Response", openPlaceResultModel.ToJsonString());

                result.Name = openPlaceResultModel.Name;
                result.FormattedAddress = openPlaceResultModel.FormattedAddress;
                result.Lat = openPlaceResultModel.Geometry.Location.Lat;
                result.Lng = openPlaceResultModel.Geometry.Location.Lng;
                return result;
            }
            catch (Exception e)
            {
                Logger.Debug("GetLocationByPlaceId Error: ", e.Message);
            }

            return null;
        }
    }
}
