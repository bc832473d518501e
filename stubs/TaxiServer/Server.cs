// Stand-in for the taxi back end: the server's entry, its HTTP side and the operator's console commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Connect.SerializeByte;
using Shared.Core.EncryptionUtils;

namespace TaxiServer
{
    /// <summary>
    /// The server: HTTP <c>POST api/&lt;Method&gt;</c> and the TCP messages, on 127.0.0.1 only, with its state in memory.
    /// </summary>
    public partial class Server
    {
        private HttpListener _http;
        private TcpHost _tcp;
        private readonly Dictionary<string, Func<Call, object>> _methods = new Dictionary<string, Func<Call, object>>(StringComparer.OrdinalIgnoreCase);

        public int HttpPort { get; private set; }

        public int TcpPort { get; private set; }

        public string HttpUrl => $"http://127.0.0.1:{HttpPort}";

        /// <summary>
        /// Milliseconds between two steps of a trip played by the server (operator, driver).
        /// </summary>
        public int StepDelay { get; set; } = 4000;

        /// <summary>
        /// When false, a booking waits at each step for a console command (pickup, done, ...) instead of moving on.
        /// </summary>
        public bool AutoPlay { get; set; } = true;

        public State State { get; } = new State();

        /// <summary>
        /// Lines the server writes (codes sent, trips, requests); Console by default.
        /// </summary>
        public Action<string> Log { get; set; } = Console.WriteLine;

        public Server()
        {
            RegisterStart();
            RegisterAccount();
            RegisterAccount2();
            RegisterBooking();
            RegisterOther();
            RegisterWallet();
            RegisterSchedule();
            RegisterDelivery();
            RegisterRoutes();
            RegisterCard();
        }

        public Server Start(int httpPort, int tcpPort)
        {
            _http = new HttpListener();
            _http.Prefixes.Add($"http://127.0.0.1:{httpPort}/");
            _http.Start();
            HttpPort = httpPort;
            _tcp = new TcpHost(this);
            TcpPort = _tcp.Start(tcpPort);
            Task.Run(AcceptHttp);
            Log($"TaxiServer: HTTP {HttpUrl}, TCP 127.0.0.1:{TcpPort}");
            return this;
        }

        /// <summary>
        /// A loopback port free at the moment, for a test that starts the server in-process.
        /// </summary>
        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Stop()
        {
            try
            {
                _http?.Close();
            }
            catch (ObjectDisposedException)
            {
            }

            _tcp?.Stop();
            State.StopTrips();
        }

        /// <summary>
        /// The last one-time code sent to this phone, null when none.
        /// </summary>
        public string LastCode(string phone) => State.LastCode(phone);

        /// <summary>
        /// A console command: nocar, cancel, pickup, done (on the running trip), codes, trips, help; the operator's set, card,
        /// unlink, post and points. Answers what it did.
        /// </summary>
        public string Command(string line)
        {
            var word = (line ?? string.Empty).Trim().ToLowerInvariant();
            if (word == "codes")
            {
                return string.Join(Environment.NewLine, State.Codes.Select(c => $"{c.Key}: {c.Value}"));
            }

            if (word == "trips")
            {
                return string.Join(Environment.NewLine, State.Trips.Values.Select(t => $"{t.BookId} {t.Phone} {t.Step}"));
            }

            var done = OperatorCommand((line ?? string.Empty).Trim());
            if (done != null)
            {
                return done;
            }

            var delivery = DeliveryCommand(word);
            if (delivery != null)
            {
                return delivery;
            }

            var trip = State.Trips.Values.Where(t => !t.IsOver).OrderByDescending(t => t.Created).FirstOrDefault();
            if (trip == null)
            {
                return word == "help" || word.Length == 0 ? Help : "no running trip";
            }

            switch (word)
            {
                case "nocar":
                    return trip.NoCar();
                case "cancel":
                    return trip.OperatorCancel();
                case "pickup":
                    return trip.PickUp();
                case "done":
                    return trip.Done();
                case "next":
                    return trip.Next();
                default:
                    return Help;
            }
        }

        /// <summary>
        /// HeaderRequestStatus.ResponseCrypt: the answer's Data is TripleDES-encrypted with the request code as key.
        /// </summary>
        private const int ResponseCrypt = 1;

        public const string Help = "commands: nocar | cancel | pickup | done | next | codes | trips | set <KEY> [json] | card <phone> | unlink <phone> | post <phone> <money> [note] | points <phone> <points>";

        private async Task AcceptHttp()
        {
            while (_http.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _http.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            var method = context.Request.Url.AbsolutePath.Trim('/');
            if (method.StartsWith("api/", StringComparison.OrdinalIgnoreCase))
            {
                method = method.Substring(4);
            }

            var png = QrPng(method);
            var status = 200;
            string answer;
            try
            {
                answer = png != null ? null : Dispatch(method, body, out status, context.Request.QueryString);
            }
            catch (Exception e)
            {
                Log($"HTTP {method}: {e.Message}");
                status = 500;
                answer = e.Message;
            }

            var bytes = png ?? Encoding.UTF8.GetBytes(answer ?? string.Empty);
            context.Response.StatusCode = status;
            context.Response.ContentType = png != null ? "image/png" : "application/json; charset=utf-8";
            context.Response.Headers["TimeNow"] = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
            context.Response.ContentLength64 = bytes.Length;
            try
            {
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the body the way the client wrote it, runs the method and writes its answer the same way:
        /// {"Param": json or its Base64 (IsCrypt)} is answered by the bare result in the same encoding (HttpAction);
        /// {"Header", "Data"} or a bare request is answered by HttpResponse&lt;T&gt;, its Data TripleDES-encrypted
        /// into DataCrypt when the header asks for ResponseCrypt (HttpJsonAction, BaseController, AppCryptController).
        /// </summary>
        public string Dispatch(string method, string body, out int status, System.Collections.Specialized.NameValueCollection query = null)
        {
            status = 200;
            if (!_methods.TryGetValue(method, out var handler))
            {
                Log($"HTTP {method}: not served");
                status = 404;
                return string.Empty;
            }

            var token = ParseBody(body);
            if (query != null && token is JObject q && q.Count == 0)
            {
                foreach (var key in query.AllKeys.Where(k => k != null))
                {
                    q[key] = query[key];
                }
            }

            var call = new Call { Server = this, Method = method };
            var isParam = token is JObject o && o.Count == 1 && o["Param"] != null;
            if (isParam)
            {
                var param = token["Param"]?.Type == JTokenType.String ? (string)token["Param"] : token["Param"]?.ToString(Formatting.None);
                call.IsCrypt = !string.IsNullOrWhiteSpace(param) && !param.TrimStart().StartsWith("{") && !param.TrimStart().StartsWith("[");
                call.Request = (call.IsCrypt ? param.Deserialize<JObject>() : param.DeserializeNotEncoding<JObject>()) ?? new JObject();
            }
            else if (token is JObject wrapped && wrapped["Header"] is JObject header && wrapped.ContainsKey("Data"))
            {
                call.Header = header;
                call.Request = wrapped["Data"] as JObject ?? new JObject();
            }
            else
            {
                call.Request = token as JObject ?? new JObject();
            }

            Log($"HTTP {method} {call.Request.ToString(Formatting.None)}");
            var result = handler(call);
            if (result is Raw raw)
            {
                return JsonConvert.SerializeObject(raw.Body);
            }

            var fail = result as Fail;
            var data = fail == null ? Typed.Convert(method, result, Log) : null;
            if (isParam)
            {
                return call.IsCrypt ? data.SerializeToString() : data.SerializeToStringNotEncoding();
            }

            var requestCode = (string)call.Header?["RC"];
            var response = new JObject
            {
                ["ErrorCode"] = fail?.Code ?? 0,
                ["Message"] = fail?.Message,
                ["RequestCode"] = requestCode,
                ["State"] = 0,
                ["Version"] = ApiVersion,
            };
            if (data != null && (((int?)call.Header?["State"] ?? 0) & ResponseCrypt) != 0)
            {
                response["Data"] = new JObject { ["Param"] = TripleDesEncryption.Encrypt(requestCode, JsonConvert.SerializeObject(data)) };
            }
            else
            {
                response["Data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data);
            }

            return response.ToString(Formatting.None);
        }

        private static JToken ParseBody(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return new JObject();
            }

            var token = JToken.Parse(body);
            return token.Type == JTokenType.String ? ParseBody((string)token) : token;
        }

        private void On(string method, Func<Call, object> handler)
        {
            _methods[method] = handler;
        }
    }

    /// <summary>
    /// One HTTP request: its method, its request as JSON (the client's field names) and its header.
    /// </summary>
    public class Call
    {
        public Server Server { get; set; }

        public string Method { get; set; }

        public JObject Request { get; set; }

        /// <summary>
        /// HttpHeaderRequest as sent: RC (request code), Id, Language, CId, BV, AVersion, Os, State.
        /// </summary>
        public JObject Header { get; set; }

        public bool IsCrypt { get; set; }

        public State State => Server.State;

        public string Str(string name) => Request.SelectToken(name)?.Type is JTokenType.Null or null ? null : Request.SelectToken(name)?.ToString();

        public int Int(string name) => Request.SelectToken(name)?.Type is JTokenType.Integer or JTokenType.Float ? (int)Request.SelectToken(name) : int.TryParse(Str(name), out var v) ? v : 0;

        public long Long(string name) => long.TryParse(Str(name), out var v) ? v : 0;

        public double Dbl(string name) => double.TryParse(Str(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;

        public bool Bool(string name) => Request.SelectToken(name)?.Type == JTokenType.Boolean && (bool)Request.SelectToken(name);

        /// <summary>
        /// The account of the phone the request names (any of the usual fields), else the last one signed in.
        /// </summary>
        public Account Account
        {
            get
            {
                foreach (var name in new[] { "Phone", "PhoneNumber", "CustPhone", "CustomerPhone", "UserName", "Mobile" })
                {
                    var phone = Str(name);
                    if (!string.IsNullOrWhiteSpace(phone) && State.Accounts.TryGetValue(State.NormalizePhone(phone), out var account))
                    {
                        return account;
                    }
                }

                return State.LastAccount;
            }
        }
    }

    /// <summary>
    /// An error answer: HttpResponse.ErrorCode (1 InvalidData, 2 NoResult) and Message.
    /// </summary>
    public class Fail
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public Fail(string message, int code = 1)
        {
            Message = message;
            Code = code;
        }
    }

    /// <summary>
    /// Numbers of Shared.Connect's enums, looked up by name (answers carry enum members by name where the field is an enum).
    /// </summary>
    public static class Enums
    {
        private static readonly ConcurrentDictionary<string, Type> Found = new ConcurrentDictionary<string, Type>();

        /// <summary>
        /// The number of the member, -1 when the enum or the member is not there.
        /// </summary>
        public static int Value(string enumName, string member)
        {
            var type = Found.GetOrAdd(enumName, n => Typed.AllTypes().FirstOrDefault(t => t.IsEnum && t.Name == n));
            return type != null && Enum.IsDefined(type, member) ? Convert.ToInt32(Enum.Parse(type, member)) : -1;
        }
    }

    /// <summary>
    /// Passes an answer through the client's own response class of the method (found by controller name in Shared.Connect),
    /// so that it carries exactly the fields and names the client reads.
    /// </summary>
    public static class Typed
    {
        private static readonly ConcurrentDictionary<string, Type> Results = new ConcurrentDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, Type> _controllers;

        public static Type ResultType(string method)
        {
            return Results.GetOrAdd(method, m =>
            {
                _controllers ??= BuildControllers();
                return _controllers.TryGetValue(m, out var t) ? t : null;
            });
        }

        private static Dictionary<string, Type> BuildControllers()
        {
            var map = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            foreach (var type in AllTypes().Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null))
            {
                var args = GenericArgs(type);
                if (args == null)
                {
                    continue;
                }

                string name;
                try
                {
                    name = MethodName(type);
                }
                catch (Exception)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(name) && !map.ContainsKey(name))
                {
                    map[name] = args[1];
                }
            }

            return map;
        }

        public static Type[] AllTypes()
        {
            try
            {
                return typeof(Shared.Connect.SerializeByte.SerializeLibrary).Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        private static Type[] GenericArgs(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && (t.GetGenericTypeDefinition().Name == "HttpJsonAction`2" || t.GetGenericTypeDefinition().Name == "HttpAction`2"))
                {
                    return t.GetGenericArguments();
                }
            }

            return null;
        }

        /// <summary>
        /// The method a controller calls: what its (possibly overridden) GetMethodName answers.
        /// </summary>
        private static string MethodName(Type type)
        {
            var getter = type.GetMethod("GetMethodName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (getter != null)
            {
                var instance = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                return getter.Invoke(instance, null) as string;
            }

            var name = type.Name;
            var index = name.IndexOf("Controller", StringComparison.Ordinal);
            return index > 0 ? name.Substring(0, index) : name;
        }

        public static object Convert(string method, object result, Action<string> log)
        {
            if (result == null)
            {
                return null;
            }

            var type = ResultType(method);
            if (type == null || type.IsInstanceOfType(result))
            {
                return result;
            }

            var json = JToken.FromObject(result);
            if (log != null && json is JObject jo)
            {
                var known = new HashSet<string>(KnownNames(type), StringComparer.OrdinalIgnoreCase);
                foreach (var unknown in jo.Properties().Select(p => p.Name).Where(n => !known.Contains(n)))
                {
                    log($"  note: {type.Name} has no field {unknown}");
                }
            }

            return json.ToObject(type);
        }

        private static IEnumerable<string> KnownNames(Type type)
        {
            foreach (var p in type.GetProperties())
            {
                yield return p.GetCustomAttributes(typeof(JsonPropertyAttribute), true).OfType<JsonPropertyAttribute>().FirstOrDefault()?.PropertyName ?? p.Name;
            }
        }
    }
}
