// Stand-in for IO.Swagger.Client.Configuration (generated Component Cloud client): holds the ApiClient of one api.
namespace IO.Swagger.Client
{
    public class Configuration
    {
        public Configuration(ApiClient apiClient)
        {
            ApiClient = apiClient;
        }

        public ApiClient ApiClient { get; set; }
    }
}
