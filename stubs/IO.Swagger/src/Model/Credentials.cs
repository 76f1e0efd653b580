// Stand-in for IO.Swagger.Model.Credentials and the token answer (generated Component Cloud client).
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    [DataContract]
    public class Credentials
    {
        public Credentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }
    }

    [DataContract]
    public class TokenResponse
    {
        public TokenResponse(string token)
        {
            Token = token;
        }

        [DataMember(Name = "token")]
        public string Token { get; set; }
    }
}
