// Stand-in for IO.Swagger.Api.FixturesApi (generated Component Cloud client): a posted fixture lands as a
// JSON file in the Fixtures folder of the local data folder (see ApiClient); its fixture type must be one
// of the stored fixture types.
using System.Linq;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public class FixturesApi : IApiAccessor
    {
        public const string ResourceType = "Fixtures";

        public FixturesApi(string basePath)
        {
            Configuration = new Configuration(new ApiClient(basePath));
        }

        public Configuration Configuration { get; set; }

        public Task PostFixturesAsync(string authorization, FixturesPayload body)
        {
            return Task.Run(() =>
            {
                Configuration.ApiClient.Connect();
                ApiClient.CheckBearer(authorization);
                var fixtureTypeId = body?.Data?.Relationships?.FixtureType?.Data?.Id;
                if (!ApiClient.ReadAll<FixtureTypesResourceObject>(FixtureTypesApi.ResourceType).Any(t => t.Id == fixtureTypeId))
                    throw new ApiException(422, $"Unknown fixture type '{fixtureTypeId}'.");
                ApiClient.Write(ResourceType, body);
            });
        }
    }
}
