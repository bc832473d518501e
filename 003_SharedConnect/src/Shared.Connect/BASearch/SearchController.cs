/*
 * Search-service call for the search route, returning a list of SearchAddressModel; the base class
 * does all the work.
 */
using Shared.Connect.ApiCore;
using System.Collections.Generic;

namespace Shared.Connect.BASearch
{
    [Route("api/v1/internal/search")]
    public class SearchController : AbstractSearchServiceAction<SearchViewRequest, List<SearchAddressModel>>
    {
    }
}
