// Stand-in for IO.Swagger.Api.FixtureTypesApi (generated Component Cloud client): the fixture types are
// the JSON files in the FixtureTypes folder of the local data folder (see ApiClient).
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public class FixtureTypesApi : IApiAccessor
    {
        public const string ResourceType = "FixtureTypes";

        public FixtureTypesApi(string basePath)
        {
            Configuration = new Configuration(new ApiClient(basePath));
        }

        public Configuration Configuration { get; set; }

        public Task<FixtureTypesResponse> GetFixtureTypesAsync(string authorization)
        {
            return Task.Run(() =>
            {
                Configuration.ApiClient.Connect();
                ApiClient.CheckBearer(authorization);
                return new FixtureTypesResponse(ApiClient.ReadAll<FixtureTypesResourceObject>(ResourceType));
            });
        }
    }
}
