/*
 * Posts a VersionModel and reads back a VersionRalririxResponse through HttpJsonAction.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Version
{
    public class VersionRalririxAppUpsertController : HttpJsonAction<VersionModel, VersionRalririxResponse>
    {
    }
}
