/*
 * Connects the application to a cloud client library and uploads or downloads luminaire data
 * through it, reporting outcomes through events rather than return values. Initialize builds the
 * non-volatile module and configuration settings, closes and re-creates the client, then requests
 * key provisioning. The library answers through Callback, which turns a successful provisioning
 * into sign-on and raises InitializeDone once sign-on reports. UploadData and
 * DownloadLuminairesData start their own requests and finish through the same Callback. The shared
 * _state field decides which event a callback or a synchronous failure is reported on, so the
 * operation started most recently receives the next result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using DatabaseHandler;
using Philips.CPP.Client;
using Utility;
using Utility.EventArgs;
using Strings = Cpp.CppStrings;

namespace Cpp
{
    /// <summary>
    /// This call is to init cpp api
    /// </summary>
    public class LuminaireApiHandler : ILuminaireApiUploadHandler, ILuminaireApiDownloadHandler, ICallbackHandler
    {
        #region private enumurator

        /// <summary>
        /// Marks the step in progress. Callback and ResultBack read it to pick the event:
        /// Provisioning and Signon raise InitializeDone, Downloading raises LuminairesDownloadDone
        /// and Uploading raises LuminaireUploadDone.
        /// </summary>
        private enum IcpConnectState
        {
            Provisioning,
            Signon,
            Downloading,
            Uploading
        }

        #endregion

        #region private Constants

        private const string APP_ID = "Philips MultiOne";

        /// <summary>
        /// Sent as a string via invariant culture, so the provisioning request always receives "1".
        /// </summary>
        private const int APP_VERSION = 1;

        private const string PRODUCT_ID = "SIMPLE_KPSPROV";

        private const string EUI64 = "000000fff000000c";

        /// <summary>
        /// Manifest resource name of the CA certificate that is read when the client reports TLS as
        /// enabled.
        /// </summary>
        private const string CERTIFICATEPATH = "Cpp.certificates.CA.cer";

        #endregion

        #region private Readonly members

        private static readonly byte[] _productKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Set only by the constructor: Real and Test each select an app type string, and any other
        /// environment leaves it null.
        /// </summary>
        private readonly string _appType;

        private readonly Philips.CPP.Client.DataCollectionServices _dataCollectionService;

        #endregion

        #region private Variables

        private IcpConnectState _state;

        private ICPClient _icpClient;

        /// <summary>
        /// Passed to SignOn; Initialize sets it to true before every sign-on it starts.
        /// </summary>
        private bool _newSignOn;

        private bool _proxyEnabled;

        private string _proxyAddress;

        /// <summary>
        /// Null disables the proxy even when _proxyEnabled is true, because GetNvmModuleDetails
        /// needs both.
        /// </summary>
        private UInt16? _proxyPort;

        #endregion

        #region public event

        public event EventHandler<ResultEventArgs> InitializeDone;

        #endregion

        #region private Methods

        /// <summary>
        /// Starts the asynchronous provisioning step. Success is reported later through Callback,
        /// while an error returned at once goes straight to ResultBack under the Provisioning
        /// state.
        /// </summary>
        private void InitilizeCPPClient(string appId, string appType, string appVersion)
        {
            _state = IcpConnectState.Provisioning;
            ProvisioningService provisioningService = new ProvisioningService(this);
            Error error = provisioningService.KeyProvisioningRequest(appId, appType, appVersion);
            if (error != Error.ICP_SUCCESS)
            {
                ResultBack(Strings.ICPErrorDescriptionFormat, error.ToString());
            }
        }

        private NVMModule GetNvmModuleDetails()
        {
            // The storage path comes from the application data folder and carries an
            // application-specific hash.
            NVMModule nvmModuleInfo = new NVMModule
                                          {
                                              eui64 = EUI64,
                                              productId = PRODUCT_ID,
                                              privateKey = _productKey,
                                              kpsNVMPath = AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash()
                                          };
            // A proxy is attached only when it is enabled and a port is present. An address with
            // no port is dropped.
            if (_proxyEnabled)
            {
                if (_proxyPort != null)
                {
                    NVMModule.ProxyInfo proxyInfo = new NVMModule.ProxyInfo { address = _proxyAddress, port = (ushort)_proxyPort };
                    nvmModuleInfo.proxyDetails = proxyInfo;
                }
            }
            // The module lists exactly one component: the environment's app type at version 1.
            NVMModule.Component component = new NVMModule.Component { componentId = _appType, componentVersion = 1 };
            nvmModuleInfo.componentList = new List<NVMModule.Component> { component };
            return nvmModuleInfo;
        }

        private ConfigurationHandler GetConfigurationDetails()
        {
            // Every numeric setting is passed as 0 and the filter list as an empty string.
            ConfigurationHandler config = new ConfigurationHandler
                        {
                            SetHttpTimeout = 0,
                            SetMaxNumOfRetries = 0,
                            SetPingPongTimeout = 0,
                            SetPriority = 0,
                            SetStackSize = 0,
                            SetFilterList = String.Empty
                        };
            return config;
        }

        /// <summary>
        /// Returns the embedded certificate's bytes, or an empty array when reading throws, after
        /// the failure has been reported through ResultBack. A missing resource does not throw; it
        /// yields the contents of an empty stream.
        /// </summary>
        private byte[] GetEmbeddedFileContent()
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    Stream streamCert = Assembly.GetExecutingAssembly().GetManifestResourceStream(CERTIFICATEPATH);
                    byte[] buffer = new byte[10 * 1024];

                    if (streamCert != null)
                    {
                        // Copies in 10 KB chunks until Read returns 0. A 25 KB certificate, for
                        // example, takes reads of 10, 10 and 5 KB, then one returning 0.
                        int bytesRead = streamCert.Read(buffer, 0, buffer.Length);

                        while (streamCert != null && (bytesRead > 0))
                        {
                            stream.Write(buffer, 0, bytesRead);
                            bytesRead = streamCert.Read(buffer, 0, buffer.Length);
                        }
                    }
                    return stream.GetBuffer();
                }
            }
            catch (Exception exception)
            {
                ResultBack(string.Format("{0}. Unknown error in read certificates folder. Error : {1}", Strings.ICPErrorLogFormat, exception.Message), string.Empty, exception);
                return new byte[0];
            }
        }

        private Error InitConfigAndNVM()
        {
            NVMModule nvmModuleInfo = GetNvmModuleDetails();

            // GetInstance receives this handler, so the library's replies arrive in Callback.
            _icpClient = ICPClient.GetInstance(this);
            // Any client left open from an earlier Initialize is closed first. After a successful
            // close, the code waits one second before the client is initialized again.
            Error errorClientClose = _icpClient.ClientClose();
            if (errorClientClose == Error.ICP_SUCCESS)
            {
                Thread.Sleep(1000);
            }

            // Start SDK cpp client
            if (_icpClient.IsTLSEnabled())
            {
                return _icpClient.ClientInit(nvmModuleInfo, GetConfigurationDetails(), GetEmbeddedFileContent());
            }
            return _icpClient.ClientInit(nvmModuleInfo, GetConfigurationDetails());
        }

        /// <summary>
        /// Turns a synchronous failure into the event for the current _state. For the init states,
        /// the message is ICPErrorFormat followed by the error, a period and the message: error "E"
        /// with message "M" gives ICPErrorFormat + "E. M". Exception paths pass an empty error
        /// string.
        /// </summary>
        private void ResultBack(string message, string error, Exception exception = null)
        {
            switch (_state)
            {
                case IcpConnectState.Provisioning:
                case IcpConnectState.Signon:
                    OnInitilizeDone(new ResultEventArgs(false, string.Format("{0}{1}. {2}", Strings.ICPErrorFormat, error, message), exception));
                    break;
                case IcpConnectState.Downloading:
                    OnLuminairedDownloadDone(false, null, message, exception);
                    break;
                case IcpConnectState.Uploading:
                    OnLuminaireUploadDone(false, message, exception);
                    break;
            }
        }

        /// <summary>
        /// Reached only from Callback after provisioning succeeds. With no client it does nothing,
        /// so no event follows.
        /// </summary>
        private void SignOnToICP()
        {
            _state = IcpConnectState.Signon;
            try
            {
                if (_icpClient != null)
                {
                    Error signOnError = _icpClient.SignOn(_newSignOn);
                    if (signOnError != Error.ICP_SUCCESS)
                    {
                        ResultBack(Strings.ICPSignOnErrorDescription, signOnError.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                ResultBack(string.Format("{0}. Error : {1}", Strings.ICPSignOnErrorDescription, exception.Message), string.Empty, exception);
            }
        }

        private void OnInitilizeDone(ResultEventArgs resultEventArgs)
        {
            EventHandler<ResultEventArgs> handler = InitializeDone;
            handler?.Invoke(this, resultEventArgs);
        }

        #endregion

        #region constructor

        /// <summary>
        /// Both services are created here with this handler, so their replies are also routed
        /// through Callback.
        /// </summary>
        public LuminaireApiHandler(DatabaseEnvironment environment)
        {
            _dataCollectionService = new DataCollectionServices(this);
            _dataDownload = new DataDownload(this);
            switch (environment)
            {
                case DatabaseEnvironment.Real:
                    _appType = "7027042.multione.prod";
                    break;
                case DatabaseEnvironment.Test:
                    _appType = "7027042.multione.test";
                    break;
            }
        }

        #endregion

        #region ICallbackHandler Members

        /// <summary>
        /// Called by the library when a request completes. For Provisioning, success chains into
        /// SignOnToICP and no event is raised yet; every other state raises its event with a null
        /// message on success.
        /// </summary>
        public void Callback(Command commandId, Error status, int messageId, object responseObj)
        {
            bool success = status == Error.ICP_SUCCESS;
            switch (_state)
            {
                case IcpConnectState.Provisioning:
                    if (success)
                    {
                        SignOnToICP();
                    }
                    else
                    {
                        OnInitilizeDone(new ResultEventArgs(success, Strings.ICPErrorDescriptionFormat, null));
                    }
                    break;
                case IcpConnectState.Signon:
                    OnInitilizeDone(new ResultEventArgs(success, success == false ? Strings.ICPSignOnErrorDescription : null, null));
                    break;
                case IcpConnectState.Downloading:
                    // A null response is turned into a failure in OnLuminairedDownloadDone, even
                    // if the status was success.
                    OnLuminairedDownloadDone(success, (DataDownloadResponse)responseObj, success == false ? Strings.ICPDownloadErrorDescription : null, null);
                    break;
                case IcpConnectState.Uploading:
                    OnLuminaireUploadDone(success, success == false ? Strings.ICPUploadErrorDescription : null, null);
                    break;
            }
        }

        /// <summary>
        /// Takes effect only on the next Initialize, because the proxy is read while the module
        /// details are built.
        /// </summary>
        public void SetProxyPreference(bool enabled, string address, UInt16? port)
        {
            _proxyEnabled = enabled;
            _proxyAddress = address;
            _proxyPort = port;
        }

        /// <summary>
        /// Must run, and InitializeDone must report success, before uploads can reach a client.
        /// Exceptions anywhere in the chain are reported as InitializeDone failures while the state
        /// is Provisioning or Signon.
        /// </summary>
        public void Initialize()
        {
            try
            {
                _newSignOn = true;
                Error errorClientInit = InitConfigAndNVM();
                if (errorClientInit == Error.ICP_SUCCESS)
                {
                    InitilizeCPPClient(APP_ID, _appType, APP_VERSION.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    ResultBack(Strings.ICPClientInitErrorDescription, errorClientInit.ToString());
                }
            }
            catch (Exception exception)
            {
                ResultBack(string.Format("{0}. Unknown error. Error : {1}", Strings.ICPErrorDescriptionFormat, exception.Message), string.Empty, exception);
            }
        }

        #endregion

        #region ILuminaireApiUploadHandler Members

        public event EventHandler<ResultEventArgs> LuminaireUploadDone;

        #region private

        private void OnLuminaireUploadDone(bool success, string message = null, Exception exception = null)
        {
            EventHandler<ResultEventArgs> handler = LuminaireUploadDone;
            handler?.Invoke(this, new ResultEventArgs(success, message, exception));
        }

        #endregion

        /// <summary>
        /// Sets the Uploading state before anything else, so both errors returned at once and the
        /// later Callback raise LuminaireUploadDone.
        /// </summary>
        public void UploadData(string payload)
        {
            _state = IcpConnectState.Uploading;
            try
            {
                if (_icpClient != null)
                {
                    // The payload is UTF-8-encoded, so characters outside ASCII are kept.
                    // The byte count is passed as both the total size and the chunk size, so the
                    // data goes up in one piece.
                    byte[] payloadBytes = Encoding.UTF8.GetBytes(payload);
                    // A single product-id metadata pair is set on the service before each upload.
                    MetadataNameValuePair productIdPair = new MetadataNameValuePair { Name = Strings.UploadDataProductIdText, Value = Strings.UploadDataProductIdValue };
                    List<MetadataNameValuePair> metadataList = new List<MetadataNameValuePair> { productIdPair };
                    _dataCollectionService.SetMetadataList = metadataList;
                    Error error = _dataCollectionService.UploadData(string.Empty, Strings.UploadDataStreamName, payloadBytes, (uint)payloadBytes.Length, (uint)payloadBytes.Length, 0);
                    if (error != Error.ICP_SUCCESS)
                    {
                        ResultBack(Strings.ICPUploadErrorDescription, error.ToString());
                    }
                }
                else
                {
                    // Without a client, which only Initialize creates, the upload fails at once
                    // with the sign-in-less message.
                    OnLuminaireUploadDone(false, Strings.ICPSignInLessStateUpload);
                }
            }
            catch (Exception uploadDataException)
            {
                OnLuminaireUploadDone(false, Strings.ICPUploadErrorDescription, uploadDataException);
            }
        }

        #endregion

        #region ILuminaireApiDownloadHandler Members

        public event EventHandler<LuminairesDownloadEventArgs> LuminairesDownloadDone;

        /// <summary>
        /// Builds a query in which startIndex fills the format's first placeholder and
        /// numberOfItems its second. For example, 0 and 100 give the query for the first 100 items,
        /// fetched in chunks of chunkSize.
        /// </summary>
        public void DownloadLuminairesData(uint numberOfItems, uint chunkSize, int startIndex = 0)
        {
            _state = IcpConnectState.Downloading;
            try
            {
                if (_dataDownload != null)
                {
                    string newQuery = string.Format(CultureInfo.InvariantCulture, Constants.LuminairedownloadNewQueryText, startIndex, numberOfItems);
                    Error error = _dataDownload.DownloadData(newQuery, chunkSize);
                    if (error != Error.ICP_SUCCESS)
                    {
                        ResultBack(Strings.ICPDownloadErrorDescription, error.ToString());
                    }
                }
            }
            catch (Exception downloadDataException)
            {
                ResultBack(Strings.ICPDownloadErrorDescription, string.Empty, downloadDataException);
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers. Without a response, the event reports
        /// failure, no data and an incomplete download; otherwise it carries the data and the
        /// completion flag.
        /// </summary>
        private void OnLuminairedDownloadDone(bool success, DataDownloadResponse response, string message = null, Exception exception = null)
        {
            EventHandler<LuminairesDownloadEventArgs> handler = LuminairesDownloadDone;
            if (handler == null)
            {
                return;
            }

            var eventArgs = response == null
                                ? new LuminairesDownloadEventArgs(false, null, false, message, exception)
                                : new LuminairesDownloadEventArgs(success, response.GetData, response.GetIsDownloadCompleteFlag, message, exception);

            handler(this, eventArgs);
        }

        #endregion

        #region private

        /// <summary>
        /// Created in the constructor, so the null check in DownloadLuminairesData is always
        /// passed.
        /// </summary>
        private readonly DataDownload _dataDownload;

        #endregion
    }
}
