/*
 * Reads a device's capabilities as a chain of asynchronous steps, each one started by the
 * completion event of the step before. The steps are an optional communication initialization,
 * access-level elevation, an optional AfterSale access level, memory bank version reading, device
 * property binding and sub-capability loading. After these come an optional access-level reset and
 * communication finalization. Each handler unsubscribes itself before it acts, so every
 * subscription serves exactly one completion. One cancellation token reaches the access-level,
 * version, binding and loading modules, and most steps check it on entry to end the chain early.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using CapabilitiesModule.CapabilitiesModules;

namespace CapabilitiesModule
{
    /// <summary>
    /// Encapsulates the core reading logic and interface towards other applications in case
    /// it has to run asynchronously.
    /// </summary>
    public partial class CapabilitiesFacade : IDisposable
    {
        /// <summary>
        /// Access level requested from AccessControl when the device properties say an access level
        /// is required; the same condition later triggers the reset.
        /// </summary>
        private const string ACCESS_LEVEL = "AfterSale";
        private readonly ICommunicationManager _commManager;
        private CancellationTokenSource _cancellationSource;
        /// <summary>
        /// Cached copy of the source's token, passed to submodules by value through their
        /// constructors and properties.
        /// </summary>
        private CancellationToken _cancellationToken;
        private readonly AccessLevelModule _accessLevelModule;
        private readonly MemoryBankVersionsReader _memoryBankVersionsReader;
        private readonly DeviceProperties _deviceProperties;
        private readonly NetworkNode _node;
        private readonly CommInitializationProxy _commInitializationProxy;
        /// <summary>
        /// Created in OnVersionReaderDone, so it stays null until bank versions are known.
        /// </summary>
        private DevicePropertiesBinder _propertiesModule;
        /// <summary>
        /// Created in OnPropertyInitDone, so it stays null until the device properties are bound.
        /// </summary>
        private CapabilitiesLoader _capabilitiesModule;
        /// <summary>
        /// Stored by Initialize so that the later callbacks, which receive only event arguments,
        /// can choose their mode-specific arguments.
        /// </summary>
        private CapabilitiesMode _mode;

        /// <summary>
        /// Raised with false on cancellation, on an unsupported node or from FinalizeCommunication
        /// when no finalization is needed.
        /// </summary>
        public event EventHandler<StatusEventArgs> InitializationDone;

        public CapabilitiesFacade(NetworkNode node, DeviceProperties deviceProperties,
            ICommunicationManager commManager)
        {
            // Runs before any submodule exists, so AssignCancellationToken finds every module
            // field null and pushes nothing; the modules built below get the token through their
            // constructors instead.
            AssignNewCts();

            _node = node;

            // A null manager falls back to the shared singleton.
            _commManager = commManager ?? CommunicationManager.Instance;

            // Features starts as an empty list, but SubCapabilities remains null until a read
            // completes without cancellation.
            Features = new List<FeatureResult>();

            _memoryBankVersionsReader = new MemoryBankVersionsReader(_node, _commManager, _cancellationToken);

            _accessLevelModule = new AccessLevelModule(_node, _commManager, _cancellationToken);

            _commInitializationProxy = new CommInitializationProxy(_commManager);

            _deviceProperties = deviceProperties;
        }

        /// <summary>
        /// Equivalent to the main constructor with the singleton manager.
        /// </summary>
        [Obsolete("Only here to remove the not needed reference to the ICommunicationManager")]
        public CapabilitiesFacade(NetworkNode node, DeviceProperties deviceProperties) : this(node, deviceProperties,
            CommunicationManager.Instance)
        {
        }

        /// <summary>
        /// The capabilities read from the Capabilities Memory Banks that are properly mapped to the uri-map
        /// </summary>
        public List<VersionedSubCapability> SubCapabilities { get; private set; }

        public List<FeatureResult> Features { get; private set; }

        /// <summary>
        /// Comes from the static registry and does not depend on whether this device has been read.
        /// </summary>
        public List<VersionedSubCapability> GetAllSupportedSubCapabilities() =>
            SubCapabilityRegistry.GetVersionedSubCapabilities();

        /// <summary>
        /// Aborts the loading of either of the device related events until the cancellationtoken indicates a state
        /// where it is time to stop.
        /// </summary>
        public void AbortLoadDevices()
        {
            // Every step that checks the token sees the request on its next entry; Cancel on a
            // disposed source throws ObjectDisposedException, so this must precede Dispose.
            _cancellationSource.Cancel();
        }

        /// <summary>
        /// Initializes the reading.
        /// </summary>
        /// <param name="status">Status enum to tell other parties about what is done</param>
        /// <param name="mode">Affects whether GW and Device are abe to ignore bank version</param>
        public void Initialize(ReadWriteStatus status, CapabilitiesMode mode = CapabilitiesMode.Default)
        {
            _mode = mode;

            // A facade that has already been cancelled reports failure at once instead of starting
            // the chain.
            if (_cancellationToken.IsCancellationRequested)
            {
                RaiseInitializationDone(false);
                return;
            }

            // ReadAnyVersion skips both the node type check and the communication initialization
            // and goes straight to elevating the access level.
            if (mode == CapabilitiesMode.ReadAnyVersion)
            {
                _accessLevelModule.AccessLevelSet += OnAccessLevelSet;

                _accessLevelModule.ElevateAccessLevel(_deviceProperties);
                return;
            }

            // Only a DeviceNode that supports memory banks can be read; any other node ends at
            // once with false.
            if (_node is DeviceNode node)
            {
                if (node.SupportsMemoryBanks)
                {
                    // The elevation step waits until the proxy reports that communication
                    // initialization is done.
                    if (_commInitializationProxy.InitializationRequired(node))
                    {
                        _commInitializationProxy.CommInitializationDone += OnCommInitializationDone;

                        _commInitializationProxy.InitializeCommunication(node, status);
                    }
                    else
                    {
                        _accessLevelModule.AccessLevelSet += OnAccessLevelSet;

                        _accessLevelModule.ElevateAccessLevel(_deviceProperties);
                    }
                }
                else
                    RaiseInitializationDone(false);
            }
            else
                RaiseInitializationDone(false);
        }

        private void OnCommInitializationDone(object sender, StatusEventArgs eventArgs)
        {
            _commInitializationProxy.CommInitializationDone -= OnCommInitializationDone;

            if (_cancellationToken.IsCancellationRequested)
            {
                RaiseInitializationDone(false);
                return;
            }

            _accessLevelModule.AccessLevelSet += OnAccessLevelSet;

            _accessLevelModule.ElevateAccessLevel(_deviceProperties);
        }

        private void OnAccessLevelSet(object sender, EventArgs eventArgs)
        {
            _accessLevelModule.AccessLevelSet -= OnAccessLevelSet;

            if (_cancellationToken.IsCancellationRequested)
            {
                RaiseInitializationDone(false);
                return;
            }

            // Either branch ends in InitializeReadingOfBankVersions; the AccessControl branch
            // first waits for the AfterSale level to be confirmed.
            if (_deviceProperties.AccessLevelRequired)
            {
                AccessControl.AccessLevelSet += OnAccessLevelSetLocal;

                AccessControl.SetAccessLevel(ACCESS_LEVEL, _node);
            }
            else
            {
                _memoryBankVersionsReader.VersionReailabilityKnown += OnVersionReaderDone;

                _memoryBankVersionsReader.InitializeReadingOfBankVersions(_mode);
            }
        }

        private void OnAccessLevelSetLocal(object sender, EventArgs eventArgs)
        {
            AccessControl.AccessLevelSet -= OnAccessLevelSetLocal;

            _memoryBankVersionsReader.VersionReailabilityKnown += OnVersionReaderDone;

            _memoryBankVersionsReader.InitializeReadingOfBankVersions(_mode);
        }

        private void OnVersionReaderDone(object sender, EventArgs eventArgs)
        {
            _memoryBankVersionsReader.VersionReailabilityKnown -= OnVersionReaderDone;

            if (_cancellationToken.IsCancellationRequested)
            {
                RaiseInitializationDone(false);
                return;
            }

            // In ReadAnyVersion mode the binder receives a one-item RESPONSE setting list, and
            // otherwise it receives null; both variants use the bank versions just read.
            _propertiesModule = _mode == CapabilitiesMode.ReadAnyVersion ? 
                new DevicePropertiesBinder(_node, _commManager, _memoryBankVersionsReader.KeyValues, _cancellationToken, _mode,
                    new List<ConfigurationSetting> { ConfigurationSetting.RESPONSE }) :
                new DevicePropertiesBinder(_node, _commManager, _memoryBankVersionsReader.KeyValues, _cancellationToken, _mode, null);

            _propertiesModule.PropertiesReadEvent += OnPropertyInitDone;

            _propertiesModule.BindDeviceProperties(_deviceProperties);
        }

        private void OnPropertyInitDone(object sender, EventArgs eventArgs)
        {
            _propertiesModule.PropertiesReadEvent -= OnPropertyInitDone;

            // Mirrors the binder choice, with a one-item PRODUCT_INFO feature list in
            // ReadAnyVersion mode and null otherwise.
            _capabilitiesModule = _mode == CapabilitiesMode.ReadAnyVersion ? 
                new CapabilitiesLoader(_node, _commManager, _memoryBankVersionsReader.KeyValues, _cancellationToken,
                new List<DeviceFeature> { DeviceFeature.PRODUCT_INFO}) :
                new CapabilitiesLoader(_node, _commManager, _memoryBankVersionsReader.KeyValues, _cancellationToken, null);

            _capabilitiesModule.CapabilitiesInitDone += OnCapabilityInitDone;

            _capabilitiesModule.ReadSubCapabilities();
        }

        private void OnCapabilityInitDone(object sender, EventArgs eventArgs)
        {
            _capabilitiesModule.CapabilitiesInitDone -= OnCapabilityInitDone;

            // Cancellation at this point runs FinalizeCommunication instead of RaiseInitializationDone. That way
            // communication is still finalized, but the results are not stored and the access
            // level is not reset.
            if (_cancellationToken.IsCancellationRequested)
            {
                FinalizeCommunication();
                return;
            }

            var subCapabilities = _capabilitiesModule.VersionedSubCapabilities;
            var features = _capabilitiesModule.FeatureResults;

            // Both results are replaced only here, after an uncancelled load, so a cancelled run
            // keeps the values of any earlier run.
            SubCapabilities = subCapabilities;

            Features = features;

            // Undoes the AfterSale level set in OnAccessLevelSet before finalizing, and waits for
            // AccessControl's event so that finalization follows the reset.
            if (_deviceProperties.AccessLevelRequired)
            {
                AccessControl.AccessLevelSet += ResetAccessLevelDone;

                AccessControl.ResetAccessLevel(_node);
            }
            else
                FinalizeCommunication();
        }

        private void ResetAccessLevelDone(object sender, EventArgs eventArgs)
        {
            AccessControl.AccessLevelSet -= ResetAccessLevelDone;

            FinalizeCommunication();
        }

        private void FinalizeCommunication()
        {
            // The requirement is checked again here, so finalization also runs in ReadAnyVersion
            // mode, which skipped initialization, whenever the proxy reports it as required.
            if (_commInitializationProxy.InitializationRequired(_node))
            {
                _commInitializationProxy.CommFinalizationDone += OnCommFinalizationDone;

                // Completion arrives through OnCommFinalizationDone, which is subscribed just
                // above.
                _commInitializationProxy.FinalizeCommunication(_node);
            }
            else
                RaiseInitializationDone(false);
        }

        private void RaiseInitializationDone(bool success)
        {
            // Without subscribers nothing is raised.
            InitializationDone?.Invoke(this, new StatusEventArgs(success));
        }

        #region IDisposable Support

        public void Dispose()
        {
            // Only the cancellation source is released; the submodules and any event subscriptions
            // still attached are left as they are.
            _cancellationSource?.Dispose();
        }

        #endregion IDisposable Support
        #region cancellationtoken handling
        /// <summary>
        /// Creates new cancellationtokens and assigns it to all submodule.
        /// </summary>
        private void AssignNewCts()
        {
            // The null-conditional is needed because the source does not yet exist on the
            // constructor's call.
            _cancellationSource?.Dispose();

            _cancellationSource = new CancellationTokenSource();

            _cancellationToken = _cancellationSource.Token;

            AssignCancellationToken();
        }

        private void AssignCancellationToken()
        {
            // Each module is checked for null because the binder and loader exist only after their
            // steps have run, and none of the modules exist during construction.
            if (_accessLevelModule != null)
            {
                _accessLevelModule.CancelSignal = _cancellationToken;
            }

            if (_memoryBankVersionsReader != null)
            {
                _memoryBankVersionsReader.StopToken = _cancellationToken;
            }

            if (_capabilitiesModule != null)
            {
                _capabilitiesModule.CancellationSignal = _cancellationToken;
            }

            if (_propertiesModule != null)
            {
                _propertiesModule.ReaderCancellationToken = _cancellationToken;
            }
        }

        #endregion cancellationtoken handling
    }
}
