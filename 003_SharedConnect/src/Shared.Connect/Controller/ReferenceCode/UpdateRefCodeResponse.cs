/*
 * Update reply: the CrudRefCodeStatus outcome and a Models list of ConfirmRefModel entries, null
 * when absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class UpdateRefCodeResponse
    {
        [JsonProperty("CrudRefCodeStatus")] public CrudRefCodeStatus CrudRefCodeStatus { get; set; }
        [JsonProperty("Models")] public List<ConfirmRefModel> Models { get; set; }
    }
}
