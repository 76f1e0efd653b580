/*
 * Connects to a component cloud REST service through generated Swagger API classes. It signs users
 * in for a bearer token, downloads fixture types into the local cloud database, and uploads a
 * fixture and a device record. Credentials, token, API URL and proxy settings are held in fields
 * that every operation reads. Download and upload report their outcome through the
 * DownloadCompleted and UploadCompleted events rather than return values, and each first calls
 * AuthenticateUser, which reuses a held token or signs in with the stored username and password.
 * The constructor may replace the default URL from a file in a given folder, clearing the local
 * cloud database when it does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using ConversionWrapper;
using DatabaseHandler.EcoFactoryLink;
using Logging;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Utility;
using Utility.EventArgs;
using System.IO;

namespace ComponentCloud
{
    /// <summary>
    /// ComponentCloud service class.
    /// </summary>
    public class ComponentCloud : IComponentCloud
    {
        #region Constants

        /// <summary>
        /// Looked up inside the folder passed to the constructor; only the first line of this file
        /// is read, as the API URL.
        /// </summary>
        private const string CUSTOM_API_FILE = "custom.moapi";

        /// <summary>
        /// Used for every API call unless LoadCustomApi finds a valid custom address.
        /// </summary>
        private const string DEFAULT_API_URL = "https://www.test.componentcloud.example/";

        /// <summary>
        /// Resource type name placed in the fixture upload's resource object.
        /// </summary>
        private const string FIXTURES = "Fixtures";

        private const string DEVICES = "Devices";

        /// <summary>
        /// Type names used in the relationship data that links an uploaded fixture or device to its
        /// type id.
        /// </summary>
        private const string FIXTURE_TYPE = "FixtureTypes";

        private const string DEVICE_TYPE = "DeviceTypes";

        #endregion

        #region Properties

        /// <inheritdoc cref="IComponentCloud"/>
        public event EventHandler<ResultEventArgs> DownloadCompleted;

        /// <inheritdoc cref="IComponentCloud"/>
        public event EventHandler<ResultEventArgs> UploadCompleted;

        #endregion

        #region Fields

        // Logger.
        private readonly ILogging _logger;

        // Database handler.
        private readonly ICloudDatabaseHandler _cloudDatabaseHandler;

        // Cloud system username.
        private string _username;

        // Cloud system password.
        private string _password;

        // Cloud system authentication token.
        private string _authToken;

        // Api url. Used to connect to a Component Cloud.
        private string _apiUrl = DEFAULT_API_URL;

        // Proxy settings.
        private WebProxy _proxy;

        /// <summary>
        /// Set true only after SetProxyPreference accepts an address; SetApiConfiguration and
        /// CheckConnection read it.
        /// </summary>
        private bool _proxyEnabled;

        #endregion

        #region Initialisation

        /// <summary>
        /// Initialises a new instance of the <see cref="ComponentCloud"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="cloudDatabaseHandler">The cloud database handler.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="authToken">The authentication token.</param>
        /// <param name="customApiLocation">The custom API location.</param>
        public ComponentCloud(
            ILogging logger,
            ICloudDatabaseHandler cloudDatabaseHandler,
            string username,
            string password,
            string authToken,
            string customApiLocation)
        {
            // Initialise logger.
            _logger = logger;

            // Initialise username.
            _username = username;

            // Initialise cloud database handler.
            _cloudDatabaseHandler = cloudDatabaseHandler;

            // Initialise password.
            _password = !string.IsNullOrEmpty(password) ? ConvertData(password, false) : string.Empty;

            // Initialise authentication token.
            _authToken = !string.IsNullOrEmpty(authToken) ? ConvertData(authToken, false) : string.Empty;

            // Initialise custom api location.
            LoadCustomApi(customApiLocation);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns whatever CleanUp reports. Afterwards AuthenticateUser fails for download and
        /// upload until SignIn stores new credentials.
        /// </summary>
        public bool SignOut()
        {
            _logger.Info("Signing out.");
            // Signing out clears the local cloud database and the stored credentials and token.
            _username = string.Empty;
            _password = string.Empty;
            _authToken = string.Empty;
            return _cloudDatabaseHandler.CleanUp();
        }

        /// <inheritdoc cref="IComponentCloud">
        public async Task<KeyValuePair<bool, string>> SignIn(string username, string password)
        {
            // Only ApiException is turned into a false result; any other exception propagates to
            // the caller.
            try
            {
                _logger.Info("Authenticating user.");

                var apiAccessor = new TokenAuthenticationApi(_apiUrl);

                SetApiConfiguration(apiAccessor);

                // The fields below are assigned only after this call succeeds, so a rejected
                // sign-in leaves the previous credentials and token in place.
                var tokenResult = await apiAccessor.PostTokenAuthenticationAsync(new Credentials(username, password));

                _username = username;

                _password = password;

                _authToken = tokenResult.Token;

                _logger.Info("User authenticated.");

                // Key is the success flag and Value the token; a failure yields false with an
                // empty string.
                return new KeyValuePair<bool, string>(true, _authToken);
            }
            catch (ApiException exception)
            {
                _logger.Info($"The server couldn't process the request: {exception}");

                return new KeyValuePair<bool, string>(false, string.Empty);
            }
        }

        public async Task<bool> CheckConnection()
        {
            _logger.Info("Checking connection to api.");

            // Runs the check on the thread pool; the proxy host and port are passed as null when
            // no proxy object exists.
            return await Task.Run(() => Connectivity.CheckForActiveInternetConnection(_apiUrl, _proxyEnabled, _proxy?.Address.Host, (ushort?)_proxy?.Address.Port));
        }

        /// <summary>
        /// Delegates to the wrapper. The constructor calls this with false on a non-empty stored
        /// password and token before keeping them.
        /// </summary>
        public string ConvertData(string data, bool convert)
        {
            return ConversionDllWrapper.Convert(data, convert);
        }

        /// <inheritdoc cref="IComponentCloud"/>
        public async void DownloadFixtureTypes()
        {
            // An authentication failure raises the event with no message and no exception, which
            // lets listeners tell it apart from a failed download.
            if (!AuthenticateUser(out bool authTokenUpdated))
            {
                DownloadCompleted?.Invoke(this, new ResultEventArgs(false, null, null));

                return;
            }

            try
            {
                _logger.Info("Downloading fixture types.");

                var fixtureTypes = await GetFixtureTypesAsync();

                // Types are saved to the local database before the completion event is raised.
                _cloudDatabaseHandler.SaveFixtureTypes(fixtureTypes);

                _logger.Info($"Downloaded {fixtureTypes.Count} fixture types.");

                // The second argument carries the token only when AuthenticateUser obtained a new
                // one during this call, so a listener can store it; otherwise it is null.
                DownloadCompleted?.Invoke(this, new ResultEventArgs(true, authTokenUpdated ? _authToken : null, null));
            }
            catch (Exception exception)
            {
                // On failure the same argument slot holds a message text, and the exception is
                // passed along.
                DownloadCompleted?.Invoke(this, new ResultEventArgs(false, "Failed to download fixture types.", exception));

                _logger.Info("Failed to download fixture types.");
            }
        }

        /// <inheritdoc cref="IComponentCloud"/>
        public async void UploadFixtureDriverCombinations(DevicePayload devicePayload, FixturePayload fixturePayload)
        {
            if (!AuthenticateUser(out bool authTokenUpdated))
            {
                _logger.Info("User authentication failed.");

                UploadCompleted?.Invoke(this, new ResultEventArgs(false, null, null));

                return;
            }

            try
            {
                _logger.Info("Creating api access objects.");

                var fixturesApi = new FixturesApi(_apiUrl);

                var devicesApi = new DevicesApi(_apiUrl);

                // The fixture is posted before the device. If the fixture post throws, the device
                // is never sent. If the device post throws, the fixture has already been uploaded.
                await fixturesApi.PostFixturesAsync($"Bearer {_authToken}", GetFixturesPayload(fixturePayload));

                await devicesApi.PostDevicesAsync($"Bearer {_authToken}", GetDevicesPayload(devicePayload));

                _logger.Info("Uploads successfull.");

                UploadCompleted?.Invoke(this, new ResultEventArgs(true, authTokenUpdated ? _authToken : null, null));
            }
            catch (Exception exception)
            {
                UploadCompleted?.Invoke(this, new ResultEventArgs(false, "Failed to upload driver and/or device to the cloud.", exception));

                _logger.Info("Failed to upload driver and/or device to the cloud.");
            }
        }

        public bool SetProxyPreference(bool enabled, string address, ushort? port)
        {
            // Cleared first so that a rejected address leaves the proxy disabled, even if an
            // earlier proxy object is still held.
            _proxyEnabled = false;

            if (!enabled)
            {
                _proxy = null;

                _logger.Info("Proxy disabled.");

                return true;
            }

            string proxyData = address;

            if (!address.Contains(Uri.UriSchemeHttp) && !address.Contains(Uri.UriSchemeHttps))
            {
                proxyData = $"{Uri.UriSchemeHttp}://{address}";
            }

            proxyData += port.HasValue ? $":{port}" : string.Empty;

            // Rejects text that does not parse as an absolute URI, or whose scheme is neither http
            // nor https, and returns false without changing the proxy.
            if (!Uri.TryCreate(proxyData, UriKind.Absolute, out var proxyUri) ||
                proxyUri.Scheme != Uri.UriSchemeHttp && proxyUri.Scheme != Uri.UriSchemeHttps)
            {
                _logger.Info($"The specified proxy data does not denote a valid URI: {proxyData}");

                return false;
            }

            _logger.Info($"Proxy enabled: {proxyData}");

            // The true argument makes the proxy bypass local addresses.
            _proxy = new WebProxy(proxyUri, true);

            _proxyEnabled = true;

            return true;
        }

        /// <summary>
        /// Maps each resource in the response's Data list to a local FixtureType entity. The id and
        /// string attributes are copied directly.
        /// </summary>
        private async Task<List<FixtureType>> GetFixtureTypesAsync()
        {
            var apiAccessor = new FixtureTypesApi(_apiUrl);

            SetApiConfiguration(apiAccessor);

            var fixtureTypesResponse = await apiAccessor.GetFixtureTypesAsync(
                $"{FieldConstants.BEARER} {_authToken}");

            var fixtureTypes = new List<FixtureType>();

            foreach (var fixtureType in fixtureTypesResponse.Data)
            {
                var fixtureTypeEntity = new FixtureType
                {
                    FixtureTypeId = fixtureType.Id,
                    CommercialName = fixtureType.Attributes.CommercialName,
                    OemCustomData1 = fixtureType.Attributes.OemCustomData1,
                    OemCustomData2 = fixtureType.Attributes.OemCustomData2,
                    OemCustomData3 = fixtureType.Attributes.OemCustomData3,
                    Uid12Nc = fixtureType.Attributes.Uid12nc,
                    Version = fixtureType.Attributes.Version,
                };

                // Nullable numeric attributes are copied only when present. When absent, the
                // entity keeps its own default for that property.
                if (fixtureType.Attributes.MaxLumenOutput != null)
                {
                    fixtureTypeEntity.MaxLumenOutput = fixtureType.Attributes.MaxLumenOutput.Value;
                }

                if (fixtureType.Attributes.MinLumenOutput != null)
                {
                    fixtureTypeEntity.MinLumenOutput = fixtureType.Attributes.MinLumenOutput.Value;
                }

                if (fixtureType.Attributes.NominalAoc != null)
                {
                    fixtureTypeEntity.NominalAoc = fixtureType.Attributes.NominalAoc.Value;
                }

                if (fixtureType.Attributes.NominalPower != null)
                {
                    fixtureTypeEntity.NominalPower = fixtureType.Attributes.NominalPower.Value;
                }

                if (fixtureType.Attributes.Variant != null)
                {
                    fixtureTypeEntity.Variant = fixtureType.Attributes.Variant.Value;
                }

                fixtureTypes.Add(fixtureTypeEntity);
            }

            return fixtureTypes;
        }

        /// <summary>
        /// Builds the nested request body: a resource object with the "Fixtures" type, production
        /// attributes, and a relationship naming the fixture type by its id.
        /// </summary>
        private FixturesPayload GetFixturesPayload(FixturePayload fixturePayload)
        {
            var fixturesBaseAttributes = new FixturesBaseAttributes(
                fixturePayload.ProductionCode,
                fixturePayload.ProductionLocation,
                fixturePayload.ProductionDateTime);

            var fixturesRelationshipsFixtureTypeData = new FixturesRelationshipsFixtureTypeData(
                FIXTURE_TYPE,
                fixturePayload.FixtureTypeId);

            var fixturesPayloadRelationshipsFixtureType = new FixturesPayloadRelationshipsFixtureType(fixturesRelationshipsFixtureTypeData);

            var fixturesPayloadResourceObject = new FixturesPayloadResourceObject(
                FIXTURES,
                fixturesBaseAttributes,
                new FixturesPayloadRelationships(fixturesPayloadRelationshipsFixtureType));

            return new FixturesPayload(fixturesPayloadResourceObject);
        }

        /// <summary>
        /// Mirrors GetFixturesPayload for devices, with firmware version and SVN revision as
        /// attributes and a relationship to the device type.
        /// </summary>
        private DevicesPayload GetDevicesPayload(DevicePayload devicePayload)
        {
            var devicesBaseAttributes = new DevicesBaseAttributes(
                devicePayload.FirmwareMajorVersion,
                devicePayload.FirmwareMinorVersion,
                devicePayload.SvnRevision);

            var devicesRelationshipsDeviceTypeData = new DevicesRelationshipsDeviceTypeData(DEVICE_TYPE, devicePayload.DeviceTypeId);

            var devicesRelaionshipsDeviceType = new DevicesPayloadRelationshipsDeviceType(devicesRelationshipsDeviceTypeData);

            var devicesPayloadResourceObject = new DevicesPayloadResourceObject(
                DEVICES,
                devicesBaseAttributes,
                new DevicesPayloadRelationships(devicesRelaionshipsDeviceType, null));

            return new DevicesPayload(devicesPayloadResourceObject);
        }

        /// <summary>
        /// Leaves the accessor's client unchanged when no proxy is enabled, and otherwise assigns
        /// the stored WebProxy to its REST client.
        /// </summary>
        private void SetApiConfiguration(IApiAccessor apiAccessor)
        {
            if (!_proxyEnabled)
            {
                return;
            }

            apiAccessor.Configuration.ApiClient.RestClient.Proxy = _proxy;
        }

        /// <summary>
        /// Checks in order: a held token is accepted without contacting the server, and missing
        /// credentials fail at once. Only then is a sign-in attempted, and authTokenUpdated is true
        /// only on that path.
        /// </summary>
        private bool AuthenticateUser(out bool authTokenUpdated)
        {
            authTokenUpdated = false;

            if (!string.IsNullOrEmpty(_authToken))
            {
                return true;
            }

            if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password))
            {
                return false;
            }

            // Wait blocks the calling thread until sign-in finishes, so download and upload only
            // continue once authentication is settled.
            var signInTask = Task.Run(() => SignIn(_username, _password));

            signInTask.Wait();

            if (!signInTask.Result.Key)
            {
                return false;
            }

            // SignIn has already stored this token; it is assigned again from the returned pair.
            _authToken = signInTask.Result.Value;

            authTokenUpdated = true;

            _logger.Info("Authenticated user.");

            return true;
        }

        /// <summary>
        /// When the file is absent, the default URL stays in use and nothing else changes.
        /// </summary>
        private void LoadCustomApi(string customDatabaseLocation)
        {
            string customApiPath = Path.Combine(customDatabaseLocation, CUSTOM_API_FILE);

            if (File.Exists(customApiPath) == false)
            {
                return;
            }

            _logger.Info("Custom .moapi file found.");

            var lines = File.ReadAllLines(customApiPath);

            // Only the first line is used; an empty file makes this index throw
            // IndexOutOfRangeException.
            var customApi = lines[0];

            if (Uri.IsWellFormedUriString(customApi, UriKind.Absolute) == false)
            {
                _logger.Info("Custom .moapi file found, but address is not valid.");
                // Because this runs from the constructor, an invalid address stops the instance
                // from being created.
                throw new UriFormatException("This url is not usable, contact the developer.");
            }

            _logger.Info("Custom .moapi file found, api will replace " + _apiUrl);
            _apiUrl = customApi;

            // The local cloud database is cleared every time a valid custom URL is applied, so
            // data from a different service is not mixed in.
            _cloudDatabaseHandler.CleanUp();
        }

        #endregion
    }
}
