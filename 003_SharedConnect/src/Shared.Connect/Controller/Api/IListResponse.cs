/*
 * Contract for response types that hold their results in a settable list of models.
 */
using System.Collections.Generic;

namespace Shared.Connect.Controller.Api
{
    public interface IListResponse<T>
    {
        List<T> Models { get; set; }
    }
}
