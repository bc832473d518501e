/*
 * Search-service call for the add2geo route, returning a list of SearchAddressModel; the base
 * class does all the work.
 */
using Shared.Connect.ApiCore;
using System.Collections.Generic;

namespace Shared.Connect.BASearch
{
    [Route("api/v1/internal/add2geo")]
    public class Add2GeoController : AbstractSearchServiceAction<Add2GeoRequest, List<SearchAddressModel>>
    {
    }
}
