/*
 * Shapes the helper list reply for byte serialization. Each HelperNewResponse item inherits the
 * type, titles and links from HelperOldResponse and adds two icon fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.Http
{
    using Connect.SerializeByte;
    public class GetCustomerHelperResponse
    {
        [PropertyIndex(Index = 0)]
        public List<HelperNewResponse> Helpers { get; set; }
    }
    /// <summary>
    /// Indexes 6 and 7 follow the base class's 1 to 5, so no number repeats across the hierarchy.
    /// </summary>
    public class HelperNewResponse : HelperOldResponse
    {
        [PropertyIndex(Index = 6)]
        public string IconEn { get; set; }

        [PropertyIndex(Index = 7)]
        public string IconVi { get; set; }
    }
    public class HelperOldResponse
    {
        [PropertyIndex(Index = 1)]
        public int HelperType { get; set; }

        [PropertyIndex(Index = 2)]
        public string TitleEn { get; set; }

        [PropertyIndex(Index = 3)]
        public string TitleVi { get; set; }

        [PropertyIndex(Index = 4)]
        public string LinkEn { get; set; }

        [PropertyIndex(Index = 5)]
        public string LinkVi { get; set; }
    }
}
