// Stand-in for Philips.CPP.Client.ICPClient (CPP client SDK): one client per process. ClientInit, key
// provisioning and sign-on are plain stand-ins that keep the session state here; answers come through the
// callback handler, on the caller's thread. A proxy given in the NVM module must answer, as a real sign-on
// through it would need.
using System;
using System.Net.Sockets;
using System.Threading;

namespace Philips.CPP.Client
{
    public class ICPClient
    {
        private static ICPClient _instance;
        private static int _messageId;

        private ICPClient(ICallbackHandler callbackHandler)
        {
            CallbackHandler = callbackHandler;
        }

        internal ICallbackHandler CallbackHandler { get; private set; }
        internal NVMModule NvmModule { get; private set; }
        internal bool Initialized { get; private set; }
        internal bool Provisioned { get; set; }
        internal bool SignedOn { get; private set; }

        internal static ICPClient Current { get { return _instance; } }

        public static ICPClient GetInstance(ICallbackHandler callbackHandler)
        {
            if (_instance == null)
                _instance = new ICPClient(callbackHandler);
            else
                _instance.CallbackHandler = callbackHandler;
            return _instance;
        }

        public Error ClientClose()
        {
            if (!Initialized)
                return Error.ICP_ERROR_NOT_INITIALIZED;
            Initialized = Provisioned = SignedOn = false;
            NvmModule = null;
            return Error.ICP_SUCCESS;
        }

        /// <summary>The stand-in speaks no TLS.</summary>
        public bool IsTLSEnabled()
        {
            return false;
        }

        public Error ClientInit(NVMModule nvmModule, ConfigurationHandler configuration)
        {
            if (nvmModule == null || configuration == null || string.IsNullOrEmpty(nvmModule.productId))
                return Error.ICP_ERROR_INVALID_INPUT;
            NvmModule = nvmModule;
            Initialized = true;
            return Error.ICP_SUCCESS;
        }

        public Error ClientInit(NVMModule nvmModule, ConfigurationHandler configuration, byte[] certificate)
        {
            return ClientInit(nvmModule, configuration);
        }

        public Error SignOn(bool newSignOn)
        {
            if (!Initialized)
                return Error.ICP_ERROR_NOT_INITIALIZED;
            if (!Provisioned)
                return Error.ICP_ERROR_NOT_PROVISIONED;
            if (!ProxyAnswers(NvmModule.proxyDetails))
                return Error.ICP_ERROR_CONNECTION;
            SignedOn = true;
            Answer(CallbackHandler, Command.SignOn, Error.ICP_SUCCESS, null);
            return Error.ICP_SUCCESS;
        }

        private static bool ProxyAnswers(NVMModule.ProxyInfo proxy)
        {
            if (proxy == null)
                return true;
            Uri uri;
            var host = Uri.TryCreate(proxy.address, UriKind.Absolute, out uri) ? uri.Host : proxy.address;
            try
            {
                using (var client = new TcpClient())
                    return client.ConnectAsync(host, proxy.port).Wait(3000);
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static void Answer(ICallbackHandler handler, Command command, Error status, object response)
        {
            handler?.Callback(command, status, Interlocked.Increment(ref _messageId), response);
        }
    }
}
