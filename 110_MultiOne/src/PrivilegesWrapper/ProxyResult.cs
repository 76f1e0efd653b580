/*
 * Outcome of IPrivilegesAdapter.UpdateProxySettings: Ok is 0, Unknown 1, Failed 2.
 */
namespace PrivilegesWrapper
{
    internal enum ProxyResult
    {
        Ok,
        Unknown,
        Failed
    }
}
