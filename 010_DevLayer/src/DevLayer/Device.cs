using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using DatabaseHandler;
using FeatureDiagnostics;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

namespace DevLayer
{
    public partial class Device : IDevice, IDisposable, ICloneable
    {
        private readonly ISqliteDatabaseHandler _databaseHandler;
        private readonly DiagnosticsLegacyReader _diagnosticsLegacyReader;
        private readonly ICommunicationManager _commManager;
        private readonly IMemoryBankLoader _memoryBankLoader;
        private readonly Dictionary<string, int> _featureAccessLevels;
        private readonly DeviceProperties _deviceProperties;
         private readonly ApplicationProfile _applicationType;
        private DeviceNode _deviceNode;
        private CapabilitiesFacade _capabilitiesFacade;
        private CommInitializer _commInit;
        private List<FeatureResult> _features;
        private DeviceInitStatus _initStatus;
        private Dictionary<string, Dictionary<string, string>> _featureParameters;
        private string[] _deviceGroup;
        private Dictionary<int, AccessLevel> _levels;
        private Dictionary<string, AccessLevel> _levelsByName;
        private StoreHandlerBase _storeToEepromStrategy;
        private bool _isInstantlyAborted;

        /// <summary>
        /// Full constructor. Used when the device is detected and the device layer has to read and write the device parameters from and to the database.
        /// </summary>
        public Device(DeviceNode deviceNode, ICommunicationManager commManager, IMemoryBankLoader loader,
            ApplicationProfile applicationType, bool isVirtualDevice = false, ISqliteDatabaseHandler databaseHandler=null)
        {
            _deviceNode = deviceNode;
            _deviceNode.IsVirtualDevice = isVirtualDevice;
            // Going through the setter marks the device NotSupported when any device type is
            // Unknown.
            DeviceGroups = _deviceNode.DeviceType.Select(x => x.ToString()).ToArray();
            _commManager = commManager;
            _memoryBankLoader = loader;

            try
            {
                // Getting the singleton can throw FileNotFoundException when the database file is
                // absent. That is wrapped here as a DatabaseException.
                _databaseHandler = databaseHandler ?? SqliteDatabaseHandler.Instance;
            }
            catch (FileNotFoundException ex)
            {
                throw new DatabaseException("Database File not found...", ex.InnerException);
            }

            _diagnosticsLegacyReader = new DiagnosticsLegacyReader(_memoryBankLoader);

            // The node must also be a NetworkNode, otherwise this cast throws
            // InvalidCastException.
            DisplayName = _deviceNode.Name;
            _diagnosticsLegacyReader.ReadDone += Device_DiagnosticsReadDone;

            IsVirtualDevice = isVirtualDevice;
            _featureAccessLevels = new Dictionary<string, int>();
            _deviceProperties = new DeviceProperties();

            _applicationType = applicationType;

            Version = _deviceNode.Version;
            // The version is stored twice. Version is what the database lookup by name and
            // protocol actually uses.
            DatabaseQueryVersion = _deviceNode.Version;
            _capabilitiesFacade = new CapabilitiesFacade(_deviceNode, _deviceProperties, _commManager);

            _features = new List<FeatureResult>();

            // DisplayName must not be null here, because SetPropertiesFromDeviceType calls
            // Contains on it.
            SetPropertiesFromDeviceType(_deviceProperties, deviceNode.DeviceType, DisplayName);

            // This must be created after _deviceNode is set. SetDeviceNode rebuilds it together
            // with the facade when the node changes.
            _commInit = new CommInitializer(_deviceNode, _commManager);
        }

        /// <summary>
        /// Copy constructor used by <see cref="Clone"/>.
        /// </summary>
        /// <remarks>Preserves common members of the device; mainly used for cloning devices for memory bank and feature operations</remarks>
        /// <param name="device">Device source</param>
        private Device(Device device)
        {
            #region Read only collections

            // The clone shares references rather than copies: features, parameters, levels,
            // properties, facade and comm initializer are the same objects as in the source.
            // Changes through one device are visible in the other.
            _featureParameters = device._featureParameters;
            _databaseHandler = device._databaseHandler;

             #endregion

            #region Capabilities and Comm interfaces

            _commManager = device._commManager;
            _capabilitiesFacade = device._capabilitiesFacade;

            #endregion

            DisplayName = device.DisplayName;
            State = device.State;
            _memoryBankLoader = device._memoryBankLoader;
            DiagnosticsFileContent = device.DiagnosticsFileContent;
            Version = device.Version;
            _levels = device._levels;
            MbContent = device.MbContent;
            _deviceGroup = device._deviceGroup;
            _levelsByName = device._levelsByName;
            DeviceId = device.DeviceId;
            _applicationType = device._applicationType;
            _features = device._features;
            _featureAccessLevels = device._featureAccessLevels;
            IsVirtualDevice = device.IsVirtualDevice;
            IdentificationAborted = device.IdentificationAborted;

            #region Device layer properties

            _deviceProperties = device._deviceProperties;

            #endregion

            _deviceNode = device._deviceNode;
            _commInit = device._commInit;
            DatabaseQueryVersion = device.DatabaseQueryVersion;
            // The reader's ReadDone stays wired to the source device, so diagnostics read through
            // the clone are reported by the source's DiagnosticsReadDone.
            _diagnosticsLegacyReader = device._diagnosticsLegacyReader;
            _initStatus = device._initStatus;
        }

        /// <summary>
        /// Raised when the device has finished its Initialization (Reading of device parameters)
        /// </summary>
        public event EventHandler DeviceInitializedEvent;

        /// <summary>
        /// Raised when the diagnostics have been read from the device
        /// </summary>
        public event EventHandler<DataChangedEventArgs> DiagnosticsReadDone;

        /// <summary>
        /// Raised when the access levels are available to be set
        /// </summary>
        public event EventHandler AccessLevelSet;

        /// <summary>
        /// Raised when the device initialization has completed. Registered by external devices for communication between devices.
        /// </summary>
        public event EventHandler<StatusEventArgs> CommInitializationDone;

        /// <summary>
        /// Raised when the device finalization has completed. Registered by external devices for communication between devices.
        /// </summary>
        public event EventHandler<StatusEventArgs> CommFinalizationDone;

        /// <summary>
        /// Raised when the device memory bank write finalization has completed. Registered by external devices for communication between devices.
        /// </summary>
        public event EventHandler FinalizeMemorybankWriteDone;

        /// <summary>
        /// Property which declares if the device under test is a virtual device.
        /// </summary>
        public bool IsVirtualDevice { get; private set; }

        /// <summary>
        /// Property to retrieve the network node this device refers to
        /// </summary>
        public NetworkNode Node => _deviceNode;

        /// <summary>
        /// Provides property to retrieve device init status
        /// </summary>
        public DeviceInitStatus InitStatus => _initStatus;

        /// <summary>
        /// Device ID for Database Connection (DEPRECATED)
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// Device types this device belongs to
        /// </summary>
        public string[] DeviceGroups
        {
            get { return _deviceGroup; }
            set
            {
                _deviceGroup = value;
                // Setting a new array without Unknown does not change State back to what it was.
                if (_deviceGroup.Any(d => d == NetworkLayout.DeviceType.Unknown.ToString()))
                {
                    State = DeviceState.NotSupported;
                }
            }
        }

        /// <summary>
        /// Status which will be true when identification is aborted.
        /// </summary>
        public bool IdentificationAborted { get; set; }

        /// <summary>
        /// Display Name of the device for HMI
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Device major revision delivered by Common Protocol
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Returns the 12NC for this device
        /// </summary>
        public string TwelveNC
        {
            get
            {
                if (Node == null)
                    return null;
                if (Node.NodeInfo == null)
                    return null;
                return Node.NodeInfo.GetDisplayableTwelveNumberedCode();
            }
        }

        /// <summary>
        /// Device Version for Database Connection (Deprecated)
        /// </summary>
        public string DatabaseQueryVersion { get; set; }

        /// <summary>
        /// Device access level for diangnostics value access (MANDATORY)
        /// </summary>
        public AccessLevel DiagnosticsAccessLevel { get; set; }

        /// <summary>
        /// Device access level for energy meter value access
        /// </summary>
        public AccessLevel EnergyMeterAccessLevel { get; set; }

        /// <summary>
        /// Device access level for firmware updates
        /// </summary>
        public AccessLevel FirmwareUpdateAccessLevel { get; set; }

        /// <summary>
        /// Device access level for custom list access (MANDATORY)
        /// </summary>
        public AccessLevel CustomAccessLevel { get; set; }

        /// <summary>
        /// Content of the Mb0 File (*.xml, part of UUGS Package)
        /// </summary>
        public string MbContent { get; set; }

        /// <summary>
        /// Gets all features of a device
        /// </summary>
        public List<IFeatureSettings> Features
        {
            get
            {
                // This is a fresh list on each get; adding to it does not change the device's
                // features.
                var features = _features.Select(feature => feature.FeatureSettings).ToList();
                return features;
            }
        }

        /// <summary>
        /// Content of the diagnostics file (*.xml, part of UUGS Package; if contained)
        /// </summary>
        public string DiagnosticsFileContent { get; set; }

        /// <summary>
        /// Represents the state of the device
        /// </summary>
        public DeviceState State { get; set; }

        /// <summary>
        /// Represents the device layer device parameteres of the device
        /// </summary>
        public IDeviceProperties DeviceProperties => _deviceProperties;

        /// <summary>
        /// Get property which will true of abort initialization is supported by the device.
        /// </summary>
        public bool AbortInitializationSupported => _commInit.CanAbortInitialization;

        /// <summary>
        /// This method aborts feature, diagnostics and energymeter loading process
        /// </summary>
        public void AbortLoadDevices()
        {
            // The flag is never reset, so every later capabilities completion on this instance
            // also skips marking the node initialized.
            _isInstantlyAborted = true;
            _capabilitiesFacade.AbortLoadDevices();
        }

        /// <summary>
        /// Re-Sets the device node
        /// </summary>
        public void SetDeviceNode(DeviceNode node)
        {
            _deviceNode = node;
            // Both helpers hold the node they were built with, so they are rebuilt to follow the
            // new node.
            _commInit = new CommInitializer(_deviceNode, _commManager);
            _capabilitiesFacade = new CapabilitiesFacade(_deviceNode, _deviceProperties, _commManager);
        }

        /// <summary>
        /// Formatted output of device
        /// </summary>
        public override string ToString()
        {
            return _deviceNode.ToString();
        }

        /// <summary>
        /// Clone device without any side effects (quick version)
        /// For memory bank loading etc.
        /// </summary>
        /// <remarks>Uses the private copy constructor</remarks>
        /// <returns></returns>
        public object Clone()
        {
            return new Device(this);
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // The database handler may be the shared singleton instance, and clones share this
            // handler and facade, so disposing any one of them affects the others.
            _databaseHandler.Dispose();
            if (_capabilitiesFacade == null)
                return;
            _capabilitiesFacade.Dispose();
        }

        /// <summary>
        /// Returns whether a given device has a given supported feature.
        /// </summary>
        /// <param name="featureId">The feature to check for.</param>
        /// <param name="featureIdExtension">The optional extension of the feature. If not set the default feature (with no extension) is checked.</param>
        /// <returns><c>true</c> if the feature is supported, <c>false</c> otherwise.</returns>
        public bool HasFeature(string featureId, int? featureIdExtension)
        {
            // The extension is compared by nullable equality, so null matches only features stored
            // without an extension.
            return _features.Any(f => f.FeatureSettings.FeatureId == featureId &&
                                      f.FeatureSettings.FeatureIdExtension == featureIdExtension);
        }

        /// <summary>
        /// Returns the script ID of the requested feature.
        /// </summary>
        /// <param name="featureId">The feature to fetch.</param>
        /// <param name="featureIdExtension">The optional extension of the feature.</param>
        /// <returns>The script ID for the feature.</returns>
        /// <exception cref="IOException">The feature is not supported.</exception>
        public string GetFeatureScriptId(string featureId, int? featureIdExtension)
        {
            if (!HasFeature(featureId, featureIdExtension))
            {
                throw new IOException(string.Format(Utility.StringResources.FeatureNotSupported, featureId));
            }
            return _features.First(f => f.FeatureSettings.FeatureId == featureId &&
                                        f.FeatureSettings.FeatureIdExtension == featureIdExtension).FeatureScript;
        }

        /// <summary>
        /// This method gets device's diagnostics structure (dependent on device type) for drivers that
        /// access diagnostics via read access levels.
        /// </summary>
        /// <returns>The diagnostics structure.</returns>
        /// <remarks>
        /// This is pre DiagnosticsV2 and only used by legacy diagnostics in diagnostics report.
        /// </remarks>
        [Obsolete("Only used for legacy diagnostics")]
        public IList<DiagnosticsLegacyValue> GetDiagnosticsStructure()
        {
            return string.IsNullOrEmpty(DiagnosticsFileContent)
                ? new List<DiagnosticsLegacyValue>()
                : _diagnosticsLegacyReader.GetDiagnosticsStructureFromXml(DiagnosticsFileContent);
        }

        /// <summary>
        /// This methods reads diagnostics values from device (reads memory banks from the device and fills the given
        /// structure with retrieved data).
        /// </summary>
        /// <param name="structure">The diagnostics structure.</param>
        /// <remarks>
        /// This is pre DiagnosticsV2 and only used by legacy diagnostics in diagnostics report.
        /// </remarks>
        [Obsolete("Only used for legacy diagnostics")]
        public void LoadDiagnosticsValues(IList<DiagnosticsLegacyValue> structure)
        {
            _diagnosticsLegacyReader.ReadDiagnosticsValuesFromDriver(structure, _deviceNode);
        }

        /// <summary>
        /// Returns the feature parameters for the given feature name.
        /// </summary>
        /// <param name="featureName">The feature script ID the parameters are declared for.</param>
        /// <returns>
        /// A string to string dictionary, keys and values being text fields from database.
        /// </returns>
        public Dictionary<string, string> GetFeatureParameters(string featureName)
        {
            if (_featureParameters == null)
            {
                return null;
            }

            // Null is returned both when nothing was loaded and when the feature has no
            // parameters; callers can use HasFeatureParameters to tell these apart.
            return _featureParameters.ContainsKey(featureName) ? _featureParameters[featureName] : null;
        }

        /// <summary>
        /// Returns whether there are parameters for the given feature (No performance impact).
        /// </summary>
        /// <param name="featureName">The name of the feature.</param>
        /// <returns><c>true</c> if there are parameteres, <c>false</c> otherwise</returns>
        public bool HasFeatureParameters(string featureName)
        {
            return _featureParameters?.ContainsKey(featureName) ?? false;
        }

        /// <summary>
        /// Sets the <see cref="AccessControl"/> class levels to the contained levels in <see cref="DeviceProperties"/>
        /// </summary>
        public void SetAccessLevelsInAccessControl()
        {
            AccessControl.Levels = _levels;
            AccessControl.LevelsByName = _levelsByName;
        }

        /// <summary>
        /// Sets the default access level. If no access level is already set, the default access level will be set to
        /// the first available access level.
        /// </summary>
        public void SetDefaultAccessLevel()
        {
            // The handler removes itself in AccessControlLevelSet. If the set never completes,
            // each further call adds one more subscription and AccessLevelSet is raised more than
            // once.
            AccessControl.AccessLevelSet += AccessControlLevelSet;
            AccessControl.SetDefaultAccessLevel(_deviceNode);
        }

        /// <summary>
        /// Sets the current access level to the access level with the specified id
        /// </summary>
        /// <param name="id">The ID of the level to set.</param>
        public void SetAccessLevel(int id)
        {
            AccessControl.AccessLevelSet += AccessControlLevelSet;
            AccessControl.SetAccessLevel(id, _deviceNode);
        }

        /// <summary>
        /// Sets the current access level to the access level with the specified name
        /// </summary>
        /// <param name="name">The name of the level to set.</param>
        public void SetAccessLevel(string name)
        {
            AccessControl.AccessLevelSet += AccessControlLevelSet;
            AccessControl.SetAccessLevel(name, _deviceNode);
        }

        /// <summary>
        /// Reads device values from the database in general and if necessary device parameters from the device.
        /// </summary>
        /// <param name="isAborted">Is this the aborted version of load device values</param>
        public void LoadDeviceValues(bool isAborted = false)
        {
            _initStatus = DeviceInitStatus.DbFeaturesCaps;

            // Database lookup comes first. Only when it fails is the slower capabilities read from
            // the device started, and that read completes asynchronously through
            // CapabilitiesInitializationDone.
            if (!LoadValuesFromDatabase())
            {
                // On an aborted load no device read is started. The event is raised at once so
                // that listeners do not wait for capabilities that will never come.
                if (isAborted)
                {
                    OnDeviceInitializedEvent();
                    return;
                }

                // Levels left over from a previously loaded device are cleared before the device
                // read fills AccessControl again.
                AccessControl.ClearAccessLevels();
                _levels = new Dictionary<int, AccessLevel>(AccessControl.Levels);
                _levelsByName = new Dictionary<string, AccessLevel>(AccessControl.LevelsByName);
                // This returns without raising DeviceInitializedEvent. The event is raised later
                // by CapabilitiesInitializationDone.
                InitializeCapabilities();
                return;
            }

            // Feature parameter flavours are loaded before the device parameters, so a key present
            // in both ends up with the device parameter value.
            var featureParameters = GetFeatureParametersFlavoursFromDatabase();
            var parameters = ReadParametersXml();
            var twelveNumberedCode = ReadTwelveNumberedCode();

            if (featureParameters != null)
            {
                DevicePropertyLoader.LoadDeviceParameters(featureParameters, _deviceProperties);
            }

            if (parameters != null)
            {
                DevicePropertyLoader.LoadDeviceParameters(parameters, _deviceProperties);
                // For virtual devices the memory bank type cannot be probed, so it is derived from
                // the DALI major version read from the database parameters.
                if (IsVirtualDevice)
                    SetMemorybankTypeFromDaliVersion();
            }

            // 12NC present ?
            if (twelveNumberedCode != null && twelveNumberedCode.Length > 0)
            {
                // The 12NC is set only when NodeInfo is the concrete NodeInfo type; any other
                // implementation is left unchanged.
                var nodeInfo = _deviceNode.NodeInfo as NodeInfo;
                if (nodeInfo != null)
                    nodeInfo.TwelveNumberedCode = twelveNumberedCode;
            }

            _deviceNode.IsInitialized = true;

            OnDeviceInitializedEvent();
        }

        /// <summary>
        /// Gets the features from database.
        /// </summary>
        /// <returns>Features as list</returns>
        public List<FeatureResult> GetFeaturesFromDatabase()
        {
            var devInfo = GetDeviceIdAndDataContainerFile();

            DataTable table = null;

            // When no database row is found, DeviceId is left unchanged and an empty list is
            // returned.
            if (devInfo != null && devInfo.Rows.Count > 0)
            {
                DeviceId = (int) devInfo.Rows[0]["deviceId"];
                table = GetFeaturesForDevice();
            }

            var features = new List<FeatureResult>();

            // Save the features in this device
            foreach (var currFeature in GetFeaturesFromTable(table))
            {
                features.Add(new FeatureResult(currFeature.FeatureSettings, currFeature.FeatureScript));
            }
            return features;
        }

        /// <summary>
        /// Determines whether communication can be initialized, otherwise a user has to interact first.
        /// Example: FO OWP selection/authentication
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="text">The text.</param>
        /// <returns>Indicates user interaction necessary.</returns>
        public bool InitializationRequiresUserAction(out string header, out string text)
        {
            return _commInit.TryGetInitializationUserAction(out header, out text);
        }

        /// <summary>
        /// Determines whether this instance needs to be initializated.
        /// </summary>
        /// <returns></returns>
        public bool InitializationRequired()
        {
            return _commInit.IsInitializationRequired();
        }

        /// <summary>
        /// Initializes the communication.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="featuresToWrite"></param>
        /// <param name="writableMemoryBanks"></param>
        public void InitializeCommunication(ReadWriteStatus status, List<UInt16> featuresToWrite = null, List<UInt16> writableMemoryBanks = null)
        {
            // This is a one-shot subscription that CommunicationInitializationDone removes.
            // Overlapping calls would raise CommInitializationDone more than once.
            _commInit.CommunicationInitializeDone += CommunicationInitializationDone;
            _commInit.BeginInitialization(_deviceProperties.AccessLevelRequired, status, featuresToWrite,
                writableMemoryBanks);
        }

        /// <summary>
        /// Finalizes the communication.
        /// </summary>
        public void FinalizeCommunication()
        {
            // This is a one-shot subscription removed in CommunicationFinalizationDone.
            _commInit.CommunicationFinalizeDone += CommunicationFinalizationDone;
            _commInit.BeginFinalization(_deviceProperties.AccessLevelRequired);
        }

        /// <summary>
        /// Finalizes memory bank write for older electronic EEPROM BLC controls
        /// </summary>
        public void FinalizeMemorybankWrite()
        {
            // A new strategy is created on every call. The handler unsubscribes itself in
            // StoreToEepromDone so the old strategy does not keep this device subscribed.
            _storeToEepromStrategy =
                HandlerFactory.Create(_deviceNode, DeviceProperties.StoreSubmbToNvram ?? default(StoreSubmbToNvram));
            _storeToEepromStrategy.StoreDone += StoreToEepromDone;
            _storeToEepromStrategy.BeginWriteSubmb(_deviceNode);
        }

        /// <summary>
        /// Method to check if device needs finalization due to old electronic products
        /// </summary>
        public bool FinalizeMemorybankWriteRequired()
        {
            // Finalization is required for any StoreSubmbToNvram value other than the enum
            // default; a null value counts as the default.
            return (_deviceProperties.StoreSubmbToNvram ?? default(StoreSubmbToNvram)) != default(StoreSubmbToNvram);
        }

        /// <summary>
        /// Aborts the initialization.
        /// </summary>
        public void AbortInitialization()
        {
            _commInit.AbortInitialization();
        }

        /// <summary>
        /// Sets some of the used device properties from the device type and the display name.
        /// </summary>
        private void SetPropertiesFromDeviceType(DeviceProperties properties, List<DeviceType> deviceType, string displayName)
        {
            //for Lights
            if (deviceType.Contains(DeviceType.Light))
            {
                properties.IsHidDevice = true;
            }

            //for Control
            if (deviceType.Contains(DeviceType.Control))
            {
                properties.IsControlDevice = true;
            }

            //for Led
            if (deviceType.Contains(DeviceType.Led))
            {
                properties.IsLedDevice = true;
            }

            // Any display name containing "OPM" marks the device as a legacy outdoor device.
            if (displayName.Contains("OPM"))
            {
                properties.IsLegacyOutdoor = true;
            }
        }

        /// <summary>
        /// Handles the end of the memory bank store and raises <see cref="FinalizeMemorybankWriteDone"/>.
        /// </summary>
        private void StoreToEepromDone(object sender, EventArgs e)
        {
            _storeToEepromStrategy.StoreDone -= StoreToEepromDone;
            OnFinalizeMemorybankWriteDone();
        }

        /// <summary>
        /// Loads the values from database.
        /// </summary>
        /// <returns><c>true</c> if values loaded successfully from database, <c>false</c> otherwise.</returns>
        private bool LoadValuesFromDatabase()
        {
            var devInfo = GetDeviceIdAndDataContainerFile();

            // A missing device row marks the device NotSupported, clears the bank content and
            // makes the caller fall back to reading from the device.
            if (devInfo == null || devInfo.Rows.Count <= 0)
            {
                State = DeviceState.NotSupported;
                MbContent = null;
                _deviceNode.SupportStatus = SupportStatus.NotSupported;
                return false;
            }

            // These casts assume dataContainerFile and deviceId are never DBNull; a null column would throw
            // InvalidCastException here.
            MbContent = (string)devInfo.Rows[0]["dataContainerFile"];

            DeviceId = (int)devInfo.Rows[0]["deviceId"];

            _deviceNode.FamilyType = devInfo.Columns.Contains("FamilyType") && devInfo.Rows[0]["FamilyType"] != DBNull.Value
                ? (int?)devInfo.Rows[0]["FamilyType"]
                : null;

            // DeviceId has to be assigned before this call and every query below, because they all
            // key on it.
            CheckDeviceSupportStatus();

            var accessLevels = GetAccessLevelsForDevice();

            // Clearing is needed because AccessControl is shared static state; without it, levels
            // from the last device would remain.
            AccessControl.ClearAccessLevels();

            foreach (DataRow row in accessLevels.Rows)
            {
                // The level is read as int and narrowed to byte, so values above 255 throw
                // OverflowException.
                var levelId = Convert.ToByte((int)row["engineeringLevelId"]);
                var level = new AccessLevel(levelId, (string)row["description"],
                    new SimpleAccessLevelPassword((string)row["password"]), false);
                AccessControl.AddLevel(level);
            }

            // A device with no access level rows needs no login when communication is initialized
            // or finalized.
            _deviceProperties.AccessLevelRequired = accessLevels.Rows.Count > 0;
            // Copies are kept so that this device's levels survive when another device later
            // clears AccessControl; SetAccessLevelsInAccessControl restores them.
            _levels = new Dictionary<int, AccessLevel>(AccessControl.Levels);
            _levelsByName = new Dictionary<string, AccessLevel>(AccessControl.LevelsByName);

            var table = GetFeaturesForDevice();
            _features = GetFeaturesFromTable(table);

            // The table already fetched is passed in so the features query is not run a second
            // time.
            GenerateFeatureAccessLevels(table);

            DiagnosticsFileContent = ReadDiagnosticsXml();

            _featureParameters = GetFeatureParametersFlavoursFromDatabase();

            // Supported is set only after every query has succeeded. A DatabaseException on the
            // way leaves the earlier status in place.
            _deviceNode.SupportStatus = SupportStatus.Supported;

            return true;
        }

        /// <summary>
        /// Gets the features for specific device.
        /// </summary>
        /// <param name="deviceFeaturesAndScripts">The features and scripts of the device.</param>
        /// <returns></returns>
        private List<FeatureResult> GetFeaturesFromTable(DataTable deviceFeaturesAndScripts)
        {
            var commandList = new List<FeatureResult>();

            if (deviceFeaturesAndScripts != null)
            {
                foreach (DataRow row in deviceFeaturesAndScripts.Rows)
                {
                    int? featureIdExtension = null;
                    // The extension column may be DBNull; a null extension means the default
                    // feature.
                    if (row[AppSettings.KeyNameFeatureIdExtension] != DBNull.Value)
                    {
                        featureIdExtension = (int)row[AppSettings.KeyNameFeatureIdExtension];
                    }

                    commandList.Add(
                        new FeatureResult(
                            new FeatureSettings(
                                (string)row[AppSettings.KeyNameFeatureId],
                                (int)row[AppSettings.KeyNameFeatureExecOrder],
                                featureIdExtension),
                            (string)row[AppSettings.KeyNameFeatureScript]));
                }
            }

            return commandList;
        }

        /// <summary>
        /// Generates the feature access levels.
        /// </summary>
        /// <param name="deviceFeaturesAndScripts">If provided, use these features.</param>
        private void GenerateFeatureAccessLevels(DataTable deviceFeaturesAndScripts = null)
        {
            // Get features
            var featureList = deviceFeaturesAndScripts ?? GetFeaturesForDevice();
            // Rows whose level is empty or unknown to AccessControl are skipped, so the table must
            // be filled before this runs.
            foreach (DataRow row in featureList.Rows)
            {
                if (!string.IsNullOrEmpty(row[AppSettings.KeyNameAccessLevel].ToString()) &&
                    AccessControl.Levels.ContainsKey((int)row[AppSettings.KeyNameAccessLevel]))
                {
                    // The key is "featureId_execOrder", for example "Dim_3". Dictionary.Add throws
                    // if the same pair appears twice, or if this runs again on the same instance.
                    _featureAccessLevels.Add(String.Format("{0}_{1}", row[AppSettings.KeyNameFeatureId], row[AppSettings.KeyNameFeatureExecOrder]),
                        (int)row[AppSettings.KeyNameAccessLevel]);
                }
            }
        }

        /// <summary>
        /// The access level was set in the access control. Unregisters and raises <see cref="AccessLevelSet"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccessControlLevelSet(object sender, EventArgs e)
        {
            AccessControl.AccessLevelSet -= AccessControlLevelSet;
            OnAccessLevelSet(new EventArgs());
        }

        /// <summary>
        /// Raises the <see cref="E:AccessLevelSet" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnAccessLevelSet(EventArgs e)
        {
            var handler = AccessLevelSet;
            if (handler == null)
                return;
            handler(this, e);
        }

        /// <summary>
        /// Sets the memory bank type from the DALI major version, if known.
        /// </summary>
        private void SetMemorybankTypeFromDaliVersion()
        {
            if (_deviceProperties.DaliMajorVersion == null)
            {
                return;
            }

            _deviceNode.IsMemorybankTypeKnown = true;
            // A DALI major version above 1 (2, for example) gives 128-byte banks; version 1 or
            // lower gives 16-byte banks.
            _deviceNode.MemorybankType = (_deviceProperties.DaliMajorVersion > 1) ? MemorybankType.Bank128 : MemorybankType.Bank16;
        }

        /// <summary>
        /// Handles the DiagnosticsReadDone event of the DiagnosticsReader object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Device_DiagnosticsReadDone(object sender, DataChangedEventArgs e)
        {
            OnDiagnosticsReadDone(e);
        }

        /// <summary>
        /// Gets the device ID and data container file from the database.
        /// </summary>
        /// <returns>DataTable with information about this device from database</returns>
        private DataTable GetDeviceIdAndDataContainerFile()
        {
            try
            {
                return _databaseHandler.GetDeviceIdAndDataContainerFile(DisplayName, Version, GetProtocolType());
            }
            catch (SQLiteException sqLiteException)
            {
                // Only the inner exception is passed on, so the SQLiteException itself is not part
                // of the chain.
                throw new DatabaseException("An exception occoured while reading the features from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Reads the support status of the device from the database:
        /// traceability, OEM readout protection and UU file download with its firmware update access level.
        /// </summary>
        private void CheckDeviceSupportStatus()
        {
            // The defaults stay in effect if the handler leaves a ref value untouched.
            var supportsZentevikTraceability = false;
            var supportsOemReadoutProtection = false;
            var supportsUUFileDownload = false;
            var levelId = 0;
            var password = string.Empty;
            var success = false;

            try
            {
                _databaseHandler.GetDeviceProperties(DeviceId, ref supportsZentevikTraceability, ref supportsOemReadoutProtection, ref supportsUUFileDownload);

                // Get access level for firmware update access
                if (supportsUUFileDownload)
                {
                    success = _databaseHandler.GetFirmwareUpdateAccessLevel(DeviceId, ref levelId, ref password);
                }
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the features from database...", sqLiteException.InnerException);
            }

            _deviceProperties.SupportsZentevikTraceability = supportsZentevikTraceability;

            _deviceProperties.SupportsOemReadoutProtection = supportsOemReadoutProtection;

            _deviceProperties.FirmwareUpdateUsingUuFileEnabled = supportsUUFileDownload;

            // The firmware update level is set only when the download is supported and the level
            // lookup succeeded; otherwise the previous value is kept.
            if (success && supportsUUFileDownload)
            {
                FirmwareUpdateAccessLevel = new AccessLevel(Convert.ToByte(levelId), new SimpleAccessLevelPassword(password));
            }
        }


        /// <summary>
        /// Gets the type of the protocol.
        /// </summary>
        /// <returns>
        /// The type of the protocol, or an empty string if it is unknown.
        /// </returns>
        private string GetProtocolType()
        {
            switch (_deviceNode.Type)
            {
                case ProtocolType.Dali:
                    return AppSettings.ProtocolTypeDali;

                case ProtocolType.DynalitePl:
                    return AppSettings.ProtocolTypeDynalite;
            }
            // An empty protocol string is what the database queries receive for protocols other
            // than DALI and DynaLite.
            return string.Empty;
        }

        /// <summary>
        /// Gets the features for device.
        /// </summary>
        /// <returns>Features as data table</returns>
        private DataTable GetFeaturesForDevice()
        {
            try
            {
                return (_applicationType == ApplicationProfile.Engineering)
                           ? _databaseHandler.GetFeaturesForDeviceEngineering(DeviceId,
                                                                           GetProtocolType())
                           : _databaseHandler.GetFeaturesForDeviceEngineering(DeviceId,
                                                                           GetProtocolType());
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the features from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Gets the diagnostic parameter file for a device/protocol/version combination.
        /// </summary>
        /// <returns></returns>
        private string ReadDiagnosticsXml()
        {
            try
            {
                return _databaseHandler.GetDiagnosticsFileForDevice(DeviceId);
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the diagnostics file from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Gets the information about available access levels.
        /// </summary>
        /// <returns></returns>
        private DataTable GetAccessLevelsForDevice()
        {
            try
            {
                var accessLevels = _databaseHandler.GetAccessLevelsForDevice(DeviceId);

                return accessLevels;
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the diagnostics file from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Gets the device parameters for device
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> ReadParametersXml()
        {
            try
            {
                return _databaseHandler.GetDeviceParameters(DeviceId);
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the parameters from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Gets the feature parameters from the database.
        /// </summary>
        /// <returns>A dictionary of feature script IDs and parameters. <c>Null</c> if no parameters defined.</returns>
        /// <remarks>
        /// Here existing parameters mean existing feature parameter flavours for the
        /// determined device/protocol type/version.
        /// This means that the supported features by this device also contain parameter flavours but there
        /// could be no existing parameter flavours. 
        /// The queried dictionary contains between 0 and n elements containing all the parameter flavours
        /// that were found for the commands in the querried table.
        /// </remarks>
        private Dictionary<string, Dictionary<string, string>> GetFeatureParametersFlavoursFromDatabase()
        {
            try
            {
                return _databaseHandler.GetFeatureParameters(DeviceId);
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the feature parameters from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Reads the 12NC of the device from the database.
        /// </summary>
        /// <returns>The 12NC as bytes, or an empty array if none is stored.</returns>
        private byte[] ReadTwelveNumberedCode()
        {
            try
            {
                var deviceInformation = _databaseHandler.GetDeviceInformationByDeviceId(DeviceId, true);

                // An empty code and an all-zero code are both treated as having no 12NC.
                if (string.IsNullOrWhiteSpace(deviceInformation.TwelveNc) ||
                    deviceInformation.TwelveNc.Equals("0000000000000000"))
                {
                    return new byte[0];
                }
                // The stored text is parsed as hexadecimal; a malformed string makes this
                // conversion fail, and that failure is not wrapped like the SQLite errors.
                return Conversion.ParseHexStringToByteArray(deviceInformation.TwelveNc);
            }
            catch (SQLiteException sqLiteException)
            {
                throw new DatabaseException("An exception occoured while reading the features from database...", sqLiteException.InnerException);
            }
        }

        /// <summary>
        /// Starts reading the capabilities from the device.
        /// </summary>
        private void InitializeCapabilities()
        {
            _capabilitiesFacade.InitializationDone += CapabilitiesInitializationDone;
            _capabilitiesFacade.Initialize(ReadWriteStatus.Read, CapabilitiesMode.Full);
        }

        /// <summary>
        /// Device capabilities were read from device. Finish initialization and throw event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void CapabilitiesInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            // Unsubscribe first so that a later capabilities read does not call this handler
            // twice; each call to InitializeCapabilities adds a new subscription.
            _capabilitiesFacade.InitializationDone -= CapabilitiesInitializationDone;

            // The access control tables are taken by reference here, whereas the database path
            // copies them into new dictionaries. Later changes to AccessControl therefore show
            // through in this device.
            _levelsByName = AccessControl.LevelsByName;
            _levels = AccessControl.Levels;
            _features = _capabilitiesFacade.Features;

            DiagnosticsFileContent = ReadDiagnosticsXml();

            _featureParameters = GetFeatureParametersFlavoursFromDatabase();

            // The device was not found in the database, so it stays marked as not supported even
            // though its capabilities were read from the device itself.
            _deviceNode.SupportStatus = SupportStatus.NotSupported;

            // After AbortLoadDevices the node is not flagged as initialized, but the initialized
            // event is still raised so that waiting callers are released.
            if (!_isInstantlyAborted)
            {
                _deviceNode.IsInitialized = true;
            }

            OnDeviceInitializedEvent();
        }

        private void CommunicationInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            _commInit.CommunicationInitializeDone -= CommunicationInitializationDone;
            OnCommunicationIntializationDone(eventArgs);
        }

        private void CommunicationFinalizationDone(object sender, StatusEventArgs eventArgs)
        {
            _commInit.CommunicationFinalizeDone -= CommunicationFinalizationDone;
            OnCommunicationFinalizationDone(eventArgs);
        }

        /// <summary>
        /// Raises the <see cref="E:DiagnosticsReadDone" /> event.
        /// </summary>
        /// <param name="e">The <see cref="DataChangedEventArgs"/> instance containing the event data.</param>
        private void OnDiagnosticsReadDone(DataChangedEventArgs e)
        {
            var handler = DiagnosticsReadDone;
            if (handler == null)
                return;
            handler(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:CommInitializationDone" /> event.
        /// </summary>
        /// <param name="eventArgs">The <see cref="StatusEventArgs"/> instance containing the event data.</param>
        private void OnCommunicationIntializationDone(StatusEventArgs eventArgs)
        {
            var handler = CommInitializationDone;
            if (handler == null)
                return;
            handler(this, eventArgs);
        }

        /// <summary>
        /// Raises the <see cref="E:CommFinalizationDone" /> event.
        /// </summary>
        /// <param name="eventArgs">The <see cref="StatusEventArgs"/> instance containing the event data.</param>
        private void OnCommunicationFinalizationDone(StatusEventArgs eventArgs)
        {
            var handler = CommFinalizationDone;
            if (handler == null)
                return;
            handler(this, eventArgs);
        }

        /// <summary>
        /// Raises the <see cref="E:FinalizeMemorybankWriteDone" /> event. Throws event for flow-device communication
        /// </summary>
        private void OnFinalizeMemorybankWriteDone()
        {
            var handler = FinalizeMemorybankWriteDone;
            if (handler == null)
                return;
            handler(this, new EventArgs());
        }
    }
}
