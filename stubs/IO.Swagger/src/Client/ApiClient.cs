// Stand-in for IO.Swagger.Client.ApiClient (generated Component Cloud client). It calls no server: the
// resources live as JSON files in a local folder (environment variable EVDARIA_COMPONENTCLOUD_DIR, default
// <LocalApplicationData>/EVDARIA/ComponentCloud), one sub folder per resource type (FixtureTypes, Fixtures,
// Devices). A proxy set on RestClient must be reachable, as a real call through it would need.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Newtonsoft.Json;
using RestSharp;

namespace IO.Swagger.Client
{
    public class ApiClient
    {
        public const string FolderVariable = "EVDARIA_COMPONENTCLOUD_DIR";

        private const int ProxyConnectTimeoutMs = 3000;

        public ApiClient(string basePath)
        {
            BasePath = basePath;
            RestClient = new RestClient(basePath);
        }

        public string BasePath { get; private set; }

        public RestClient RestClient { get; set; }

        public static string DataFolder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable(FolderVariable);
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EVDARIA", "ComponentCloud");
                return folder;
            }
        }

        /// <summary>Checks the way to the service: through the proxy when one is set and not bypassed.</summary>
        internal void Connect()
        {
            var proxy = RestClient.Proxy;
            var target = new Uri(BasePath);
            if (proxy == null || proxy.IsBypassed(target))
                return;
            var via = proxy.GetProxy(target);
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(via.Host, via.Port).Wait(ProxyConnectTimeoutMs))
                        throw new ApiException(0, $"Proxy {via} does not answer.");
                }
            }
            catch (AggregateException exception)
            {
                throw new ApiException(0, $"Proxy {via} unreachable: {exception.InnerException?.Message}");
            }
        }

        /// <summary>Returns the token of a "Bearer token" authorization value; an empty one is refused.</summary>
        internal static string CheckBearer(string authorization)
        {
            const string bearer = "Bearer ";
            if (authorization == null || !authorization.StartsWith(bearer, StringComparison.Ordinal) ||
                authorization.Substring(bearer.Length).Trim().Length == 0)
                throw new ApiException(401, "Unauthorized: missing bearer token.");
            return authorization.Substring(bearer.Length).Trim();
        }

        internal static List<T> ReadAll<T>(string resourceType)
        {
            var folder = Path.Combine(DataFolder, resourceType);
            if (!Directory.Exists(folder))
                return new List<T>();
            return Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => JsonConvert.DeserializeObject<T>(File.ReadAllText(f))).ToList();
        }

        internal static string Write(string resourceType, object resource)
        {
            var folder = Path.Combine(DataFolder, resourceType);
            Directory.CreateDirectory(folder);
            var id = Guid.NewGuid().ToString();
            File.WriteAllText(Path.Combine(folder, id + ".json"), JsonConvert.SerializeObject(resource, Formatting.Indented));
            return id;
        }
    }
}
