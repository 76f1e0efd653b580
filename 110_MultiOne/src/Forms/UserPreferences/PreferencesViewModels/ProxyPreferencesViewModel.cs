namespace MultiOne.Forms.UserPreferences.PreferencesViewModels
{
    using System;
    using System.Windows.Forms;
    using ComponentCloud;
    using global::Logging;
    using Utility;

    /// <summary>
    /// Stages the proxy settings from the proxy tab, tracks whether the port is valid, saves to
    /// preferences and runs the connection check against the update, licence, cloud and Cpp
    /// services.
    /// </summary>
    internal class ProxyPreferencesViewModel
    {
        /// <summary>
        /// These four are only written to the log when the cloud or Cpp check fails. This class
        /// never contacts them.
        /// </summary>
        private const string ECO_FACTORY_LINK1 = "https://portal.lighting.example/DevicePortalICPRequestHandler/RequestHandler.ashx:443";
        private const string ECO_FACTORY_LINK2 = "https://portal.lighting.example/NotificationService/RequestHandler.ashx:443";
        private const string ECO_FACTORY_LINK3 = "https://dcp.lighting.example/DcpRequestHandler/Index.ashx:443";
        private const string ECO_FACTORY_LINK4 = "https://simpleset.lighting.example/LightingNfc.rDcp/index.ashx:443";
        /// <summary>
        /// Fallback target, probed only after a service check fails. It separates "internet
        /// reachable but services not" from "no connection at all".
        /// </summary>
        private const string WEB_ADDRESS = "http://www.lighting.example/";
        private const string ADDRESS_ACTIVATION = "http://wyday.com/limelm/api/rest/";
        private const string ADDRESS_UPDATE_SERVER = "http://updates.lighting.example:81/MultiOne/EngineeringOfficialRelease/wyserver.wys";

        private readonly Preferences _preferences;
        private readonly global::Cpp.LuminaireTypeSynchronizer _cpp;
        private readonly WaitPulse _waitPulse;
        private readonly IComponentCloud _componentCloud;
        private readonly global::Logging.ILogging _logger;
        /// <summary>
        /// Written by CppOnCheckConnectionDone and read by the CheckCpp task after the wait is
        /// released.
        /// </summary>
        private bool _cppServer;
        /// <summary>
        /// Changed only through ProxyPortValueBecomeValid and ProxyPortValueBecomeInvalid. It
        /// starts false, so an enabled proxy is rejected until the view reports a valid port.
        /// </summary>
        private bool _proxyPortHasValidValue;
        private string _proxyPort;

        private bool _proxyEnabled;
        private string _proxyAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyPreferencesViewModel" /> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="cpp">The CPP.</param>
        /// <param name="componentCloud">The component cloud.</param>
        /// <param name="logger">The logger.</param>
        internal ProxyPreferencesViewModel(Preferences preferences, global::Cpp.LuminaireTypeSynchronizer cpp, IComponentCloud componentCloud, global::Logging.ILogging logger)
        {
            _waitPulse = new WaitPulse();
            _preferences = preferences;
            _cpp = cpp;
            _componentCloud = componentCloud;
            _logger = logger;
            _proxyEnabled = _preferences.ProxyEnabled;
            _proxyAddress = _preferences.ProxyAddress;
            // A stored null port becomes an empty string, so the port field starts blank.
            _proxyPort = !_preferences.ProxyPort.HasValue ? string.Empty : _preferences.ProxyPort.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyPreferencesViewModel" /> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="hideProxyRestartWarning">if set to <c>true</c> [hide proxy restart warning].</param>
        internal ProxyPreferencesViewModel(Preferences preferences, global::Logging.ILogging logger, bool hideProxyRestartWarning)
            : this(preferences, null, null, logger)
        {
            // This constructor passes no Cpp or component cloud, so CheckCpp and
            // CheckComponentCloud always report success. HideProxyRestartWarning is set only here;
            // the other constructor leaves it false.
            HideProxyRestartWarning = hideProxyRestartWarning;
        }

        // Event that invokes when a change in Proxy tab happens
        internal event EventHandler ProxyInputChanged;

        /// <summary>
        /// Event that invokes when validation of proxy inputs is requested
        /// </summary>
        internal event EventHandler ProxyInputShouldBeChecked;

        /// <summary>
        /// Event that invokes when a message should show up.
        /// </summary>
        internal event EventHandler<ProxyEventArgs> ShowMessage;

        /// <summary>
        /// Event that invokes when a waiting form should show up.
        /// </summary>
        internal event EventHandler<ProxyEventArgs> ShowWaitingForm;

        /// <summary>
        /// Raised on every exit from Checkservices, including the early return for invalid input.
        /// </summary>
        internal event EventHandler CheckConnectionCompleted;

        /// <summary>
        /// Indicates whether proxy is visited and the user controls is created.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [proxy control visited]; otherwise, <c>false</c>.
        /// </value>
        internal bool ProxyControlVisited
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use proxy].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use proxy]; otherwise, <c>false</c>.
        /// </value>
        internal bool ProxyEnabled
        {
            get
            {
                return _proxyEnabled;
            }
            set
            {
                _proxyEnabled = value;

                if (!_proxyEnabled)
                {
                    // NOTE: Raise only in case of disabled proxy because in case of enabled proxy
                    // there is more checks after address and port valid/incalid check and thus
                    // proxy edit control will change the restart warning visibility
                    InvokeProxyInputChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the proxy address.
        /// </summary>
        /// <value>
        /// The proxy address.
        /// </value>
        internal string ProxyAddress
        {
            get
            {
                return _proxyAddress;
            }
            set
            {
                _proxyAddress = value;
                // Every address or port edit raises ProxyInputChanged, even if the value is the
                // same.
                InvokeProxyInputChanged();
            }
        }

        /// <summary>
        /// Gets or sets the proxy port.
        /// </summary>
        /// <value>
        /// The proxy port.
        /// </value>
        internal string ProxyPort
        {
            get
            {
                return _proxyPort;
            }
            set
            {
                _proxyPort = value;
                InvokeProxyInputChanged();
            }
        }

        /// <summary>
        /// Indicates whether restart warning message
        /// in the proxy input edit control should be hidden or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hide proxy restart warning]; otherwise, <c>false</c>.
        /// </value>
        internal bool HideProxyRestartWarning
        {
            get;
        }

        /// <summary>
        /// Returns the proxy port value as an integer.
        /// </summary>
        private ushort? ProxyPortNumber
        {
            // ushort.TryParse accepts only 0 to 65535. Empty, non-numeric or negative text, or
            // text such as "70000", gives null.
            get
            {
                ushort parsedValue;

                if (ushort.TryParse(_proxyPort, out parsedValue))
                {
                    return parsedValue;
                }

                return null;
            }
        }

        /// <summary>
        /// Set port value valid.
        /// </summary>
        internal void ProxyPortValueBecomeValid()
        {
            _proxyPortHasValidValue = true;
        }

        /// <summary>
        /// Set port value invalid.
        /// </summary>
        internal void ProxyPortValueBecomeInvalid()
        {
            _proxyPortHasValidValue = false;
        }

        /// <summary>
        /// Saves the proxy values to preferences.
        /// </summary>
        internal void SaveValueToPreferences()
        {
            // ProxyChanged becomes true only when the enabled flag changes, or, with the proxy
            // enabled, when the port or the address differs from the stored one.
            var proxyChanged = false;

            if (_preferences.ProxyEnabled != _proxyEnabled)
            {
                _preferences.ProxyEnabled = _proxyEnabled;
                proxyChanged = true;
            }

            if (_proxyEnabled)
            {
                // Parse throws FormatException or OverflowException for text outside 0 to 65535.
                // While the proxy is enabled, the port text must therefore be valid by the time
                // this runs.
                ushort newProxyPortNumber = ushort.Parse(_proxyPort);

                int? oldProxyPortNumber = _preferences.ProxyPort;

                // Comparing int? with ushort: a stored null is never equal to the new port, so the
                // first port saved counts as a change.
                if (oldProxyPortNumber != newProxyPortNumber)
                {
                    _preferences.ProxyPort = newProxyPortNumber;
                    proxyChanged = true;
                }

                if (_preferences.ProxyAddress != _proxyAddress)
                {
                    _preferences.ProxyAddress = _proxyAddress;
                    proxyChanged = true;
                }
            }
            else
            {
                // With the proxy disabled, the address and port are still stored, so the
                // constructor loads them again later. They are not counted as a change.
                _preferences.ProxyAddress = _proxyAddress;

                if (string.IsNullOrEmpty(_proxyPort))
                {
                    _preferences.ProxyPort = null;
                }
                else
                {
                    ushort parsedValue;

                    // Port text that will not parse is dropped here, and the previously stored
                    // port is kept.
                    if (ushort.TryParse(_proxyPort, out parsedValue))
                    {
                        _preferences.ProxyPort = parsedValue;
                    }
                }
            }

            _preferences.ProxyChanged = proxyChanged;
        }

        /// <summary>
        /// Checks whether the inputs of proxy tab are valid or not
        /// </summary>
        /// <returns>True if the inputs are valid</returns>
        internal bool ProxyTabValid()
        {
            // A disabled proxy is always valid. An enabled proxy needs a non-empty address and a
            // port the view has reported as valid.
            bool valid = false;

            if (!ProxyEnabled)
            {
                valid = true;
            }
            else if (!string.IsNullOrEmpty(ProxyAddress) && _proxyPortHasValidValue)
            {
                valid = true;
            }

            if (!valid)
            {
                // Lets the view rerun validation so the user sees which field was rejected.
                ProxyInputShouldBeChecked?.Invoke(this, new EventArgs());
            }

            return valid;
        }

        internal void CheckConnection()
        {
            // Checkservices is not run here. It is handed, with the header and text, to the view's
            // waiting form as its action.
            ShowWaitingForm?.Invoke(this, new ProxyEventArgs(PreferencesFormStrings.ProxyCheckingConnectionHeader, PreferencesFormStrings.ProxyCheckingConnectionText, Checkservices));
        }

        /// <summary>
        /// Checks whether the services that used in the application are available or not.
        /// </summary>
        private async void Checkservices()
        {
            if (ProxyEnabled && (!ProxyTabValid()))
            {
                ShowMessageBox(PreferencesFormStrings.ProxyErrors, PreferencesFormStrings.ProxyIncorrectSettings);
                CheckConnectionCompleted?.Invoke(this, new EventArgs());
                return;
            }

            // All four checks are started before any await, so they run at the same time. The
            // total wait is that of the slowest check.
            var cloudConnectionCheck = CheckComponentCloud();
            var updateServerCheck = CheckUpdateServer();
            var updateLicenceServerCheck = CheckLicenceServer();
            var cppServerCheck = CheckCpp();
            var updateServer = await updateServerCheck;
            var activationServer = await updateLicenceServerCheck;
            var componentCloudServer = await cloudConnectionCheck;
            var cppServer = await cppServerCheck;

            // Success needs all four checks. A missing Cpp or component cloud counts as reachable.
            if (cppServer && updateServer && activationServer && componentCloudServer)
            {
                ShowMessageBox(PreferencesFormStrings.ProxyConnectionSucces, PreferencesFormStrings.ProxyConnectionStatus);
            }
            else
            {
                try
                {
                    // Uses the same proxy settings as the service checks. An ArgumentException
                    // from it is shown to the user as the message text.
                    bool canConnect = Connectivity.CheckForActiveInternetConnection(WEB_ADDRESS, ProxyEnabled, ProxyAddress, ProxyPortNumber, 10);

                    if (canConnect)
                    {
                        // ErrorString starts with a newline, so the list of failed services begins
                        // on its own line.
                        ShowMessageBox(string.Format(PreferencesFormStrings.ProxyInternetNoServices, ErrorString(cppServer, updateServer, activationServer, componentCloudServer)),
                            PreferencesFormStrings.ProxyConnectionStatus);
                    }
                    else
                    {
                        ShowMessageBox(PreferencesFormStrings.ProxyNoInternet, PreferencesFormStrings.ProxyConnectionStatus);
                    }
                }
                catch (ArgumentException e)
                {
                    ShowMessageBox(PreferencesFormStrings.ProxyCheckingConnectionHeader, e.Message);
                }
            }

            CheckConnectionCompleted?.Invoke(this, new EventArgs());
        }

        private string ErrorString(bool cppServer, bool updateServer, bool activationServer, bool componentCloudServer)
        {
            var errorString = Environment.NewLine;

            // Cpp and cloud failures share a single line in the UI, while all four endpoints are
            // logged.
            if (!cppServer || !componentCloudServer)
            {
                _logger.Info(string.Format(PreferencesFormStrings.CantConnectEcoFactoryLinkCloudLog,
                   Environment.NewLine + ECO_FACTORY_LINK1 + Environment.NewLine + ECO_FACTORY_LINK2 + Environment.NewLine + ECO_FACTORY_LINK3 + Environment.NewLine + ECO_FACTORY_LINK4));

                errorString += PreferencesFormStrings.CantConnectEcoFactoryLinkCloudUi + Environment.NewLine;
            }

            if (!updateServer)
            {
                _logger.Info(PreferencesFormStrings.CantConnectUpdateServiceLog + " " +
                             ADDRESS_UPDATE_SERVER + ":81");

                errorString += PreferencesFormStrings.CantConnectUpdateServiceUi + Environment.NewLine;
            }

            if (!activationServer)
            {
                _logger.Info(PreferencesFormStrings.CantConnectLicenceServiceLog + " " +
                             "http://wyday.com/limelm/api/rest/:80");
                 
                errorString += PreferencesFormStrings.CantConnectLicenceServiceUi + Environment.NewLine;
            }

            return errorString;
        }

        private System.Threading.Tasks.Task<bool> CheckCpp()
        {
            if (_cpp != null)
            {
                // The Cpp reports its result through an event, so this task blocks on _waitPulse
                // until the handler pulses it. The handler is attached before CheckConnection so
                // that a result arriving quickly is not missed.
                return System.Threading.Tasks.Task.Run(() =>
                {
                    _cpp.SetProxyPreference(ProxyEnabled, ProxyAddress, ProxyPortNumber);
                    _cpp.CheckConnectionDone += CppOnCheckConnectionDone;
                    _cpp.CheckConnection();
                    _waitPulse.Wait();
                    return _cppServer;
                });
            }

            // Without a Cpp, this check always reports success.
            return System.Threading.Tasks.Task.Run(() => { return true; });
        }

        private System.Threading.Tasks.Task<bool> CheckUpdateServer()
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                // The update server gets a timeout argument of 30, where the other probes use 10.
                return Connectivity.CheckForActiveInternetConnection(ADDRESS_UPDATE_SERVER, ProxyEnabled,
                    ProxyAddress, ProxyPortNumber, 30);
            });
        }

        private System.Threading.Tasks.Task<bool> CheckComponentCloud()
        {
            if (_componentCloud == null)
            {
                return System.Threading.Tasks.Task.Run(() => { return true; });
            }

            return System.Threading.Tasks.Task.Run(() => { return _componentCloud.CheckConnection(); });
        }

        private System.Threading.Tasks.Task<bool> CheckLicenceServer()
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                return Connectivity.CheckForActiveInternetConnection(ADDRESS_ACTIVATION, ProxyEnabled, ProxyAddress, ProxyPortNumber, 10);
            });
        }

        private void CppOnCheckConnectionDone(object sender, global::Utility.EventArgs.ResultEventArgs resultEventArgs)
        {
            // Detached on each result, so repeated checks do not pile up handlers. CheckCpp
            // attaches it again for the next check.
            _cpp.CheckConnectionDone -= CppOnCheckConnectionDone;
            _cppServer = resultEventArgs.Result;
            _waitPulse.Pulse();
        }

        /// <summary>
        /// Parameter order is message, then header, which is the reverse of the ProxyEventArgs
        /// constructor.
        /// </summary>
        private void ShowMessageBox(string message, string header)
        {
            ShowMessage?.Invoke(this, new ProxyEventArgs(header, message));
        }

        /// <summary>
        /// Invokes the event that invokes when a change in Proxy tab happens
        /// </summary>
        private void InvokeProxyInputChanged()
        {
            ProxyInputChanged?.Invoke(this, new EventArgs());
        }
    }

    /// <summary>
    /// Action is null for plain messages. Only the waiting-form request carries one.
    /// </summary>
    internal class ProxyEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyEventArgs" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="text">The text.</param>
        /// <param name="action">The action.</param>
        internal ProxyEventArgs(string header, string text, Action action = null)
        {
            Header = header;
            Text = text;
            Action = action;
        }

        /// <summary>
        /// Gets the header.
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        internal string Header { get; }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        internal string Text { get; }

        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        internal Action Action { get; }
    }
}
