// Stand-in for IO.Swagger.Api.TokenAuthenticationApi (generated Component Cloud client). Sign-in is a plain
// stand-in: any non-empty user name and password get a new token; no server is called.
using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public class TokenAuthenticationApi : IApiAccessor
    {
        public TokenAuthenticationApi(string basePath)
        {
            Configuration = new Configuration(new ApiClient(basePath));
        }

        public Configuration Configuration { get; set; }

        public Task<TokenResponse> PostTokenAuthenticationAsync(Credentials credentials)
        {
            return Task.Run(() =>
            {
                Configuration.ApiClient.Connect();
                if (credentials == null || string.IsNullOrEmpty(credentials.Username) || string.IsNullOrEmpty(credentials.Password))
                    throw new ApiException(401, "Unauthorized: user name and password are required.");
                return new TokenResponse(Guid.NewGuid().ToString("N"));
            });
        }
    }
}
