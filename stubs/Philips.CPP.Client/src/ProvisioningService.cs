// Stand-in for Philips.CPP.Client.ProvisioningService (CPP client SDK): key provisioning is a plain stand-in
// that marks the started client provisioned for the given application.
namespace Philips.CPP.Client
{
    public class ProvisioningService
    {
        private readonly ICallbackHandler _callbackHandler;

        public ProvisioningService(ICallbackHandler callbackHandler)
        {
            _callbackHandler = callbackHandler;
        }

        public Error KeyProvisioningRequest(string appId, string appType, string appVersion)
        {
            var client = ICPClient.Current;
            if (client == null || !client.Initialized)
                return Error.ICP_ERROR_NOT_INITIALIZED;
            if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(appType))
                return Error.ICP_ERROR_INVALID_INPUT;
            client.Provisioned = true;
            ICPClient.Answer(_callbackHandler, Command.KeyProvisioning, Error.ICP_SUCCESS, null);
            return Error.ICP_SUCCESS;
        }
    }
}
