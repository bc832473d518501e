/*
 * Helpers for JSON over HTTP. HttpUtils derives a controller's short name and route from its type.
 * HttpJsonService fetches a URL with one static HttpClient, parses the body with Newtonsoft.Json
 * and turns failures into a logged default value. GetAsync goes through DeserializeJson, and both
 * report problems through Log, whose target is chosen by NetStore.Current.IsWriteLogApi.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Shared.Connect.ApiCore
{
    public static class HttpUtils
    {
        private const string ControllerSuffix = "Controller";

        /// <summary>
        /// Method of an API controller: its class name without the "Controller" suffix and any generic arity.
        /// </summary>
        public static string GetMethodName(Type type)
        {
            // Example: "OrderController`1" is cut at the backtick to "OrderController", then at
            // the suffix to "Order"; a bare "Controller" has the suffix at index 0 and is returned
            // whole.
            var name = type.Name;
            var tick = name.IndexOf('`');
            if (tick >= 0) name = name.Substring(0, tick);
            var index = name.IndexOf(ControllerSuffix, StringComparison.Ordinal);
            return index > 0 ? name.Substring(0, index) : name;
        }

        public static string GetRouteName(Type type)
        {
            // A [Route] template wins, inherited ones included; otherwise "OrderController" maps
            // to "api/Order".
            return type.GetCustomAttribute<RouteAttribute>(true)?.Template ?? "api/" + GetMethodName(type);
        }
    }

    public static class HttpJsonService
    {
        /// <summary>
        /// One client serves every call, so all GetAsync requests share the 30000 ms default
        /// timeout.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(HttpParams.DefaultTimeout) };

        public static T DeserializeJson<T>(string json)
        {
            // Null, empty or blank text gives default(T) without calling the parser; only
            // JsonException is caught, and other exceptions still propagate.
            if (string.IsNullOrWhiteSpace(json)) return default;
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException e)
            {
                Log("HttpJsonService", $"DeserializeJson<{typeof(T).Name}>: {e.Message}");
                return default;
            }
        }

        public static async Task<T> GetAsync<T>(string url)
        {
            try
            {
                var content = await Client.GetStringAsync(url);
                return DeserializeJson<T>(content);
            }
            catch (Exception e)
            {
                // Any failure, including a timeout or a non-success status, ends here, so a null
                // result cannot be told apart from an empty body.
                Log("HttpJsonService", $"GetAsync {url}: {e.Message}");
                return default;
            }
        }

        public static void Log(string tag, object log, Exception e = null)
        {
            if (NetStore.Current.IsWriteLogApi)
                Shared.Core.Log.Logger.WriteFile(tag, log, e);
            else
                Shared.Core.Log.Logger.Debug(tag, log, e);
        }
    }
}
