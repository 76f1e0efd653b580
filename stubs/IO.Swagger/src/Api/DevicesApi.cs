// Stand-in for IO.Swagger.Api.DevicesApi (generated Component Cloud client): a posted device lands as a
// JSON file in the Devices folder of the local data folder (see ApiClient).
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public class DevicesApi : IApiAccessor
    {
        public const string ResourceType = "Devices";

        public DevicesApi(string basePath)
        {
            Configuration = new Configuration(new ApiClient(basePath));
        }

        public Configuration Configuration { get; set; }

        public Task PostDevicesAsync(string authorization, DevicesPayload body)
        {
            return Task.Run(() =>
            {
                Configuration.ApiClient.Connect();
                ApiClient.CheckBearer(authorization);
                if (body?.Data == null)
                    throw new ApiException(422, "Missing device data.");
                ApiClient.Write(ResourceType, body);
            });
        }
    }
}
