// Stand-in for IO.Swagger.Client.IApiAccessor (generated Component Cloud client).
namespace IO.Swagger.Client
{
    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }
    }
}
