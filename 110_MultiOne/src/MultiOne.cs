/*
 * Holds the application-level pieces that sit between the forms and the lower layers.
 * ApplicationState merges preference, active-document and form-state changes into one StateChanged
 * event. ControlContentFormat and the ControlContentItem types describe what a control shows as
 * label, bounds, unit and getter/setter delegates. EcoFactoryLinkCloud picks one of two cloud back
 * ends, downloads their data and stores a renewed token. InitializeMultiOne shows a splash screen
 * while it runs the startup checks in order. OemProtectionUtility asks for passwords and drives
 * the readout and write protection strategies, and PasswordInputValidation parses password bytes
 * and normalises numeric text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommLayer;
using CommLayerInterface;
using ConversionWrapper;
using DatabaseHandler;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeaturesHandler;
using FeatureGenerics.ViewModel;
using Logging;
using MultiOne.Forms;
using MultiOne.Privileges;
using LordeMex;
using Security.Factory;
using SecurityInterface;
using Traceability;
using Utility;
using Utility.EventArgs;

namespace MultiOne
{
    /// <summary>
    /// Gathers the current communication settings, the selected interface and the active document,
    /// and raises StateChanged whenever any of them may have changed, so listeners can re-query all
    /// properties from one handler.
    /// </summary>
    class ApplicationState
    {
        /// <summary>
        /// Read on every access to SelectedCommunicationMode and SelectedProtocol, so those
        /// properties always reflect the current preferences and never a cached copy.
        /// </summary>
        private readonly PreferencesManager _preferences;
        /// <summary>
        /// Stays null until SetMainController runs, so ActiveDocument and ActiveDocumentState throw
        /// before that call.
        /// </summary>
        private MainController _mainController;
        /// <summary>
        /// Starts empty, so SelectedInterface reads as an empty string until something assigns it.
        /// </summary>
        private string _selectedInterface = string.Empty;

        /// <summary>
        /// Subscribes to the preferences' mode change and to the static form-state event, so both
        /// raise StateChanged later without further setup.
        /// </summary>
        internal ApplicationState(PreferencesManager preferences, ApplicationProfile applicationProfile)
        {
            // ApplicationType is static, so each new instance overwrites it and the most recently
            // constructed state decides the profile for all readers.
            ApplicationType = applicationProfile;
            _preferences = preferences;
            _preferences.Preferences.CommunicationModeChanged += PreferencesOnCommunicationModeChanged;
            // ParentUserForm.StateChanged is reached through the type, so this is a static event,
            // and its subscriber list keeps a reference to this instance.
            ParentUserForm.StateChanged += ParentUserFormStateChangedEvent;
        }

        /// <summary>
        /// Raised with this instance as sender for any of four causes: a mode change, a form state
        /// change, an active document change, or a new SelectedInterface value.
        /// </summary>
        internal event EventHandler StateChanged;

        internal static ApplicationProfile ApplicationType { get; set; }

        /// <summary>
        /// Returns null both when there is no active document and when the active document is not a
        /// ParentUserForm, because the as cast yields null in that case.
        /// </summary>
        internal ParentUserForm ActiveDocument
        {
            get { return _mainController.ActiveDocument as ParentUserForm; }
        }

        internal ReadWriteStatus ActiveDocumentState
        {
            // Falls back to ReadWriteStatus.None whenever ActiveDocument is null, so callers need
            // no null check of their own.
            get { return ActiveDocument == null ? ReadWriteStatus.None : ActiveDocument.Status; }
        }

        internal CommunicationMode SelectedCommunicationMode
        {
            get { return _preferences.Preferences.CommunicationMode; }
        }

        internal CommType SelectedProtocol
        {
            get { return _preferences.Preferences.SelectedProtocol; }
        }

        internal string SelectedInterface
        {
            get { return _selectedInterface; }
            // Raises StateChanged on every assignment, even when the new value equals the old one.
            set
            {
                _selectedInterface = value;
                InvokeStateChanged();
            }
        }

        /// <summary>
        /// Must run before ActiveDocument is read. Each call adds another handler, so calling it
        /// twice with the same controller raises StateChanged twice per document change.
        /// </summary>
        internal void SetMainController(MainController mainController)
        {
            _mainController = mainController;
            _mainController.ActiveDocumentChanged += DockPanelOnActiveDocumentChanged;
        }

        private void ParentUserFormStateChangedEvent(object sender, EventArgs e)
        {
            InvokeStateChanged();
        }

        private void DockPanelOnActiveDocumentChanged(object sender, EventArgs eventArgs)
        {
            InvokeStateChanged();
        }

        private void PreferencesOnCommunicationModeChanged(object sender, EventArgs eventArgs)
        {
            InvokeStateChanged();
        }

        /// <summary>
        /// The null-conditional invoke makes raising safe when nobody has subscribed yet, and each
        /// raise passes a fresh EventArgs.
        /// </summary>
        private void InvokeStateChanged()
        {
            StateChanged?.Invoke(this, new EventArgs());
        }
    }

    /// <summary>
    /// Stores the content of a control.
    /// Maily used for the zoom function where the content of a control is added to a list box
    /// </summary>
    public class ControlContentFormat
    {
        /// <summary>
        /// Constructor used to create a zoom view model
        /// </summary>
        /// <param name="viewModel"> View model </param>
        internal ControlContentFormat(FeatureViewModel viewModel)
        {
            // Items starts as an empty list, so callers can add entries right after construction
            // without checking for null.
            ViewModel = viewModel;
            Items = new List<ControlContentItem>();
        }

        /// <summary>
        /// View model used by the parent user form to update the feature
        /// </summary>
        public FeatureViewModel ViewModel { get; set; }

        /// <summary>
        /// All items added to the control
        /// </summary>
        public List<ControlContentItem> Items { get; set; }
    }

    /// <summary>
    /// Describes the content of a control, only holds the generic keepings, f.e. label content
    /// </summary>
    public class ControlContentItem
    {
        /// <summary>
        /// Constructor used to add a text item in the listbox
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        internal ControlContentItem(Type controlType, string labelContent)
        {
            // MinValue and MaxValue are left at their default of 0 here, and only the typed
            // subclass constructors that take bounds change them.
            ControlType = controlType;
            LabelContent = labelContent;
            // The default unit delegate returns an empty string, so readers can call Unit() on any
            // item without a null check.
            Unit = () => string.Empty;
            Items = new List<ControlContentItem>();
        }

        /// <summary>
        /// Constructor used to add a text item in the listbox with child items
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="subItems">Child Items</param>
        internal ControlContentItem(Type controlType, string labelContent, List<ControlContentItem> subItems)
            : this(controlType, labelContent)
        {
            // Replaces the empty list that the chained constructor created. The caller's list is
            // assigned by reference, so later changes to that list appear here, and passing null
            // leaves Items null.
            Items = subItems;
        }

        /// <summary>
        /// Gets or sets the content type
        /// </summary>
        public Type ControlType { get; set; }

        /// <summary>
        /// Gets or sets the content header text
        /// </summary>
        public string LabelContent { get; set; }

        /// <summary>
        /// Gets or sets the minimum value
        /// </summary>
        public int MinValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the unit label to mark generic value
        /// </summary>
        public Func<string> Unit { get; set; }

        /// <summary>
        /// Gets or sets the child items
        /// </summary>
        public List<ControlContentItem> Items { get; set; }
    }

    /// <summary>
    /// Describes a specialized control content item which can have a typed parameter value
    /// </summary>
    /// <typeparam name="T">Parameter typed value</typeparam>
    public class ControlContentItem<T> : ControlContentItem where T : IComparable, IEquatable<T>
    {
        /// <summary>
        /// Constructor used to add a numeric up/down together with a parameter
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        internal ControlContentItem(Type controlType, string labelContent, Func<Parameter> parameter, Func<T> getValueAction)
            : base(controlType, labelContent)
        {
            // SetValue stays null with this overload, so the item offers a getter only.
            // GetEnabledStatus keeps its default, which returns true.
            GetParameter = parameter;
            GetValue = getValueAction;
        }

        /// <summary>
        /// Constructor used to add a numeric up/down together with a parameter
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        /// <param name="setValueAction">Set value action</param>
        internal ControlContentItem(Type controlType, string labelContent, Func<Parameter> parameter, Func<T> getValueAction, Action<T> setValueAction)
            : base(controlType, labelContent)
        {
            GetParameter = parameter;
            GetValue = getValueAction;
            SetValue = setValueAction;
        }

        /// <summary>
        /// Constructor used to add a numeric up/down together with a parameter
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        /// <param name="setValueAction">Set value action</param>
        internal ControlContentItem(Type controlType, string labelContent, int maxValue, Func<Parameter> parameter, Func<T> getValueAction, Action<T> setValueAction)
            : this(controlType, labelContent, parameter, getValueAction, setValueAction)
        {
            // Set after the chained constructor has run, and MinValue stays 0 with this overload,
            // so the range is 0 to maxValue.
            MaxValue = maxValue;
        }

        /// <summary>
        /// Constructor used to add a numeric up/down together with a parameter
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        /// <param name="setValueAction">Set value action</param>
        internal ControlContentItem(Type controlType, string labelContent, int minValue, int maxValue, Func<Parameter> parameter, Func<T> getValueAction, Action<T> setValueAction)
            : this(controlType, labelContent, maxValue, parameter, getValueAction, setValueAction)
        {
            // Runs after the maxValue constructor, so the full range is now minValue to maxValue.
            // For example, passing 10 and 200 gives MinValue 10 and MaxValue 200.
            MinValue = minValue;
        }

        /// <summary>
        /// Constructor used to add a numeric up/down together with a parameter
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        /// <param name="setValueAction">Set value action</param>
        /// <param name="getEnabledStatusAction">Get enabled action</param>
        internal ControlContentItem(Type controlType, string labelContent, int minValue, int maxValue, Func<Parameter> parameter, Func<T> getValueAction, Action<T> setValueAction, Func<bool> getEnabledStatusAction)
            : this(controlType, labelContent, minValue, maxValue, parameter, getValueAction, setValueAction)
        {
            // Replaces the default delegate that always returns true, so the item's enabled state
            // now follows the caller's logic.
            GetEnabledStatus = getEnabledStatusAction;
        }

        /// <summary>
        /// Constructor used to add a numeric up/down together with a generic value
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        /// <param name="setValueAction">Set value action</param>
        /// <param name="getUnitLabel">Unit</param>
        internal ControlContentItem(Type controlType, string labelContent, int minValue, int maxValue, Func<Parameter> parameter, Func<T> getValueAction, Action<T> setValueAction, Func<string> getUnitLabel)
            : this(controlType, labelContent, minValue, maxValue, parameter, getValueAction, setValueAction)
        {
            // Replaces the base class default that returns an empty string, so the unit label now
            // comes from the caller's delegate.
            Unit = getUnitLabel;
        }

        /// <summary>
        /// Constructor used to add a numeric up/down together with a parameter
        /// </summary>
        /// <param name="controlType">Content type</param>
        /// <param name="labelContent">Header text</param>
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="parameter">Property</param>
        /// <param name="getValueAction">Get value action</param>
        /// <param name="setValueAction">Set value action</param>
        /// <param name="getUnitLabel">Unit</param>
        /// <param name="getEnabledStatusAction">Get enabled action</param>
        internal ControlContentItem(Type controlType, string labelContent, int minValue, int maxValue, Func<Parameter> parameter, Func<T> getValueAction, Action<T> setValueAction, Func<string> getUnitLabel, Func<bool> getEnabledStatusAction)
            : this(controlType, labelContent, minValue, maxValue, parameter, getValueAction, setValueAction)
        {
            // Sets both the unit and the enabled delegate after the chained constructor has run,
            // so both caller values win over the defaults.
            Unit = getUnitLabel;
            GetEnabledStatus = getEnabledStatusAction;
        }

        /// <summary>
        /// Gets or sets the parameter which holds the generic value
        /// </summary>
        public Func<Parameter> GetParameter { get; set; }

        /// <summary>
        /// Gets or sets the getter to retrieve the latest read generic value
        /// </summary>
        public Func<T> GetValue { get; set; }

        /// <summary>
        /// Gets or sets the setter to retrieve the latest read generic value
        /// </summary>
        public Action<T> SetValue { get; set; }

        /// <summary>
        /// Gets or sets the getter to check if the control is enabled
        /// </summary>
        public Func<bool> GetEnabledStatus { get; set; } = () => true;
    }

    /// <summary>
    /// Wraps one of two cloud back ends, chosen by the CloudDatabase value given at construction.
    /// InitEcoFactoryLinkCloud must succeed before proxy settings or downloads take effect.
    /// </summary>
    internal class EcoFactoryLinkCloud
    {
        private readonly ILogging _logger;
        private readonly CloudDatabase _database;
        private readonly PreferencesManager _preferences;
        /// <summary>
        /// Guards against overlapping downloads. It is set when a download starts and cleared only
        /// in the matching completion handler.
        /// </summary>
        private bool _downloadInProgress;
        /// <summary>
        /// Becomes true only after InitEcoFactoryLinkCloud has built a back end, and it gates both
        /// SetProxySettings and DownloadFactoryLinkData.
        /// </summary>
        private bool _initCompleted;

        /// <summary>
        /// Creates nothing remote here. The handler and the back-end objects are built later in
        /// InitEcoFactoryLinkCloud.
        /// </summary>
        public EcoFactoryLinkCloud(ILogging logger, CloudDatabase database, PreferencesManager preferences)
        {
            _logger = logger;
            _database = database;
            _preferences = preferences;
            _initCompleted = false;
        }

        /// <summary>
        /// Null until InitEcoFactoryLinkCloud passes the privilege check, and shared by whichever
        /// back end is then created.
        /// </summary>
        public ICloudDatabaseHandler CloudDatabaseHandler { get; private set; }

        [Obsolete]
        public global::Cpp.LuminaireTypeSynchronizer Cpp { get; private set; }

        /// <summary>
        /// Set only on the ComponentCloud path. On the other path it stays null and Cpp is used
        /// instead.
        /// </summary>
        public ComponentCloud.IComponentCloud ComponentCloud { get; private set; }

        /// <summary>
        /// Returns false without creating anything when the FactoryLink feature is not allowed.
        /// Otherwise it builds the handler and back end for the chosen database and returns true,
        /// except when the component cloud cannot be created.
        /// </summary>
        internal bool InitEcoFactoryLinkCloud(PrivilegesController privilegesController)
        {
            if (privilegesController.Privileges.ShowAllowedOnFeature(PrivilegesWrapper.Feature.FactoryLink))
            {
                // Picks the back end: ComponentCloud uses the live environment, and every other
                // value uses the synchronizer with the TrialLive environment (see GetDatabase).
                if (_database == CloudDatabase.ComponentCloud)
                {
                    // Assigned before the factory call, so it stays set even when the factory then
                    // throws.
                    CloudDatabaseHandler =
                        new CloudDatabaseHandler(GetDatabase());
                    try
                    {
                        // Built from the stored user name, password and token plus the application
                        // data path. A malformed URI ends in the catch below.
                        ComponentCloud = global::ComponentCloud.ComponentCloudFactory.CreateComponentCloud(_logger, CloudDatabaseHandler,
                        _preferences.Preferences.EcoUserName,
                        _preferences.Preferences.EcoPassword,
                        _preferences.Preferences.EcoToken,
                        AssemblyInfo.GetApplicationDataPath());
                    }
                    catch (System.UriFormatException)
                    {
                        // _initCompleted stays false here, so the later proxy and download calls
                        // do nothing for this instance.
                        return false;
                    }
                }
                else
                {
                    CloudDatabaseHandler =
                        new CloudDatabaseHandler(GetDatabase());
                    // The synchronizer gets its own API handler for the same environment as
                    // CloudDatabaseHandler, so both talk to TrialLive.
                    Cpp = new global::Cpp.LuminaireTypeSynchronizer(new global::Cpp.LuminaireApiHandler(GetDatabase()),
                        CloudDatabaseHandler,
                        _logger);
                }
                _initCompleted = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing until initialisation has completed, which also keeps it from touching a
        /// back end that was never created.
        /// </summary>
        internal void SetProxySettings(bool enabled, string address, ushort? port)
        {
            if (!_initCompleted)
                return;

            // Forwards the proxy preference only to the back end that InitEcoFactoryLinkCloud
            // created for this database choice.
            if (_database == CloudDatabase.ComponentCloud)
            {
                ComponentCloud.SetProxyPreference(enabled, address, port);
                return;
            }

            Cpp.SetProxyPreference(enabled, address, port);
        }

        /// <summary>
        /// Downloads the FactoryLink data from the cloud back end that InitEcoFactoryLinkCloud made,
        /// once at a time; without the FactoryLink privilege or a back end nothing is downloaded.
        /// </summary>
        internal void DownloadFactoryLinkData(PrivilegesController privilegesController)
        {
            // Skips the call when initialisation has not completed, when a download is already
            // running, or when the feature privilege is missing, so at most one download runs at a
            // time.
            if (!_initCompleted || _downloadInProgress || !privilegesController.Privileges.ShowAllowedOnFeature(PrivilegesWrapper.Feature.FactoryLink))
                return;

            // Set before the download starts, so a second call made while it is running returns at
            // the guard above.
            _downloadInProgress = true;
            if (_database == CloudDatabase.ComponentCloud)
            {
                // Subscribes for this download only. The completion handler unsubscribes, so
                // repeated downloads do not stack handlers.
                ComponentCloud.DownloadCompleted += ComponentCloudOnDownloadCompleted;
                ComponentCloud.DownloadFixtureTypes();
                return;
            }

            Cpp.DownloadCompleted += CppOnDownloadCompleted;
            Cpp.DownloadLuminairesData();
        }

        private void ComponentCloudOnDownloadCompleted(object sender, ResultEventArgs resultEventArgs)
        {
            if (resultEventArgs.Result && !string.IsNullOrEmpty(resultEventArgs.Message))
            {
                // A successful result with a non-empty message carries a new token. It is stored
                // in the preferences and saved at once, so the next InitEcoFactoryLinkCloud uses
                // it.
                _preferences.Preferences.EcoToken = resultEventArgs.Message;
                _preferences.SavePreferences();
            }

            // Unsubscribes and clears the flag whether or not the download succeeded, so a failed
            // download does not block the next one.
            ComponentCloud.DownloadCompleted -= ComponentCloudOnDownloadCompleted; ;
            _downloadInProgress = false;
        }

        private void CppOnDownloadCompleted(object sender, EventArgs resultEventArgs)
        {
            Cpp.DownloadCompleted -= CppOnDownloadCompleted;
            _downloadInProgress = false;
        }

        /// <summary>
        /// Maps the choice to an environment: ComponentCloud gives Live, and every other value
        /// gives TrialLive.
        /// </summary>
        private DatabaseEnvironment GetDatabase()
        {
            if (_database == CloudDatabase.ComponentCloud)
                return DatabaseEnvironment.Live;
            return DatabaseEnvironment.TrialLive;
        }
    }

    /// <summary>
    /// Initialize MultiOne on startup
    /// </summary>
    public class InitializeMultiOne
    {
        /// <summary>
        /// Used only by the activation checks (CheckActivation and GenuineCheckSucceeded) and by
        /// ShowActivationForm.
        /// </summary>
        private readonly PrivilegesController _privilegesController;
        private readonly Icon _applicationIcon;
        private readonly Preferences _preferences;
        private readonly ILogging _logger;
        /// <summary>
        /// Created in CreateSplashScreen and closed from the worker's completion handler.
        /// </summary>
        private Form _splashScreen;
        /// <summary>
        /// Created by Initialize, so CloseSplashScreen must not be called before Initialize or it
        /// fails on a null worker.
        /// </summary>
        private BackgroundWorker _backgroundWorkerSplashScreen;

        internal InitializeMultiOne(PrivilegesController privilegesController, Icon applicationIcon, Preferences preferences, ILogging logger)
        {
            _privilegesController = privilegesController;
            _applicationIcon = applicationIcon;
            _preferences = preferences;
            _logger = logger;
        }

        /// <summary>
        /// Validates all licences and algorithm template files
        /// </summary>
        /// <returns>ValidateActivation && ValidateAlgorithmPolicy && ValidateDatabaseConnections</returns>
        public bool Initialize()
        {
            // Shows the splash screen before the checks run, so it stays visible while any message
            // boxes from the checks appear.
            CreateSplashScreen();

            var result = true;
            // Replaces the initial true, so the outcome depends only on the checks that follow.
            result = ValidateActivation();

            // Each later check runs only if the ones before it passed, in this order: activation,
            // algorithm policy, database connections.
            if (result)
                result = ValidateAlgorithmPolicy();

            if (result)
                result = ValidateDatabaseConnections();

            return result;
        }

        /// <summary>
        /// Only asks the worker to stop. The splash form is closed later in RunWorkerCompleted once
        /// DoWork sees the request.
        /// </summary>
        internal void CloseSplashScreen()
        {
            _backgroundWorkerSplashScreen.CancelAsync();
        }

        private void CreateSplashScreen()
        {
            // Cancellation support is required, since cancellation is the only way DoWork's loop
            // ends.
            _backgroundWorkerSplashScreen = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _backgroundWorkerSplashScreen.DoWork += BackgroundWorkerSplashScreenDoWork;
            _backgroundWorkerSplashScreen.RunWorkerCompleted += BackgroundWorkerSplashScreenRunWorkerCompleted;
            
            // Chooses the header image by comparing the profile's name with "Expert". Any other
            // profile gets the default header.
            var modeSelector = Profile.GetApplicationProfile().ToString() == "Expert" ? Properties.Resources.mode_selector_header_text_expert : Properties.Resources.mode_selector_header_text;

            // The form is borderless and sized to the image, so the bitmap fills the whole splash
            // area.
            _splashScreen = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                BackgroundImage = new Bitmap(modeSelector),
                Size = new Bitmap(modeSelector).Size,
                StartPosition = FormStartPosition.CenterScreen,
                Name = "SplashScreen",
                Icon = _applicationIcon
            };
            // Starts the worker before showing the form. The form stays open until
            // CloseSplashScreen cancels the worker.
            _backgroundWorkerSplashScreen.RunWorkerAsync();
            _splashScreen.Show();
        }

        /// <summary>
        /// Returns true when no time limit is active, or when one is active and the trial period
        /// has not ended, in which case it also warns with the end date. Otherwise it shows an
        /// error and returns false.
        /// </summary>
        private bool ValidateActivation()
        {
            var result = false;
            // When this returns false, the trial period is not checked and activation counts as
            // valid.
            if (AssemblyInfo.GetTimeBomb())
            {
                if (AssemblyInfo.WithinTrialPeriod())
                {
                    // Still within the trial, so it warns with the end date in invariant culture
                    // and lets startup go on.
                    ZentevikMessageBox.Show(string.Format(Strings.TimeBombWarning, AssemblyInfo.EndOfTrialPeriod().ToString(CultureInfo.InvariantCulture)));
                    result = true;
                }
                else // time bomb
                {
                    // The trial has ended, so it shows the error and result stays false, which
                    // stops Initialize before the other checks.
                    ZentevikMessageBox.Show(string.Format(Strings.TimeBombError, AssemblyInfo.EndOfTrialPeriod().ToString(CultureInfo.InvariantCulture)));
                }
            }
            else // no time bomb
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Succeeds at once when the product is already activated and genuine. Otherwise only the
        /// Expert profile gets the activation dialog, and then the same condition is tested again.
        /// </summary>
        private bool CheckActivation()
        {
            if (_privilegesController.Privileges.IsActivated && GenuineCheckSucceeded())
                return true;

            // Under any other profile no dialog is shown, so the second test gives the same answer
            // as the first unless the privileges change in between.
            if (Profile.GetApplicationProfile().ToString() == "Expert")
                ShowActivationForm();

            if (_privilegesController.Privileges.IsActivated && GenuineCheckSucceeded())
                return true;

            return false;
        }

        /// <summary>
        /// Shows the policy error and returns false when the conversion layer rejects the algorithm
        /// policy.
        /// </summary>
        private bool ValidateAlgorithmPolicy()
        {
            if (!ConversionWrapper.ConversionWrapper.ValidateAlgorithmPolicy())
            {
                ZentevikMessageBox.Show(Strings.PolicyError, Strings.PolicyErrorTitle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when both database handlers validate. A missing file is logged as
        /// fatal and reported, and any other exception type is not caught here.
        /// </summary>
        private bool ValidateDatabaseConnections()
        {
            var result = false;
            try
            {
                SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
                MemoryBanksDatabaseHandler.Instance.ValidateDatabaseConnection();
                result = true;
            }
            catch (FileNotFoundException exception)
            {
                // Uses the assembly title when exactly one title attribute exists. Otherwise it
                // falls back to the fixed name text.
                var applicationAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                var applicationName = applicationAttributes.Length == 1
                    ? ((AssemblyTitleAttribute)applicationAttributes[0]).Title
                    : "MultiOne (unknown application name)";

                _logger.Fatal(string.Format(Strings.ExceptionOccurred, applicationName), exception);
                // The message box follows the fatal log entry, and the method then returns false,
                // which ends Initialize with failure.
                ZentevikMessageBox.Show(Strings.DatabaseException, Strings.DatabaseError);
            }
            return result;
        }

        /// <summary>
        /// Keeps the worker busy until cancellation is requested. Returning from here is what
        /// raises RunWorkerCompleted, which closes the splash form.
        /// </summary>
        private void BackgroundWorkerSplashScreenDoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            if (worker == null) return;

            // Polls the cancellation flag about once a millisecond, so the splash closes soon
            // after CancelAsync.
            while (!worker.CancellationPending)
                Thread.Sleep(1);

            // Marks the run as cancelled, so RunWorkerCompleted reports Cancelled as true.
            e.Cancel = true;
        }

        /// <summary>
        /// Treats a failed genuine check as invalid and shows the invalid-key message. Ok and both
        /// server-connection failure results count as success, and any other result returns false
        /// without a message.
        /// </summary>
        private bool GenuineCheckSucceeded()
        {
            switch (_privilegesController.Privileges.IsLicenseGenuine(false))
            {
                case PrivilegesWrapper.LicenseGenuineResult.Failed:
                    ZentevikMessageBox.Show(Strings.KeyInvalidError, Strings.KeyInvalidErrorTitle);
                    return false;
                case PrivilegesWrapper.LicenseGenuineResult.Ok:
                // A server that cannot be reached does not block the user; these results pass just
                // as Ok does.
                case PrivilegesWrapper.LicenseGenuineResult.ConnectionToTheServerFailed:
                case PrivilegesWrapper.LicenseGenuineResult.ConnectionToTheServerFailedWaitFiveHours:
                    return true;
            }

            // Reached for any result value not listed above.
            return false;
        }

        /// <summary>
        /// Closes the splash form. It runs once DoWork returns after CloseSplashScreen.
        /// </summary>
        private void BackgroundWorkerSplashScreenRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _splashScreen.Close();
        }

        /// <summary>
        /// Shows the activation dialog modally and disposes it afterwards. The caller then reads
        /// IsActivated again to see whether activation succeeded.
        /// </summary>
        private void ShowActivationForm()
        {
            using (var activationForm = new ActivationForm(_privilegesController, true, _preferences, _logger))
            {
                activationForm.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Drives OEM readout and write protection through strategies from
    /// OemProtectionStrategyFactory. Results come back through strategy events and are passed to
    /// the caller's handler with a status and a message. The handler, owner and device queue are
    /// static, so a new call replaces the ones from an earlier call.
    /// </summary>
    internal static class OemProtectionUtility
    {
        /// <summary>
        /// Replaced by every Handle call, so results from an earlier operation that arrive late go
        /// to the newest caller's handler.
        /// </summary>
        private static OemProtectionHandler _delegateHandler;
        private static IWin32Window _owner;
        /// <summary>
        /// Filled only by the multi-device overload, and read by OrpMultipleDevicePasswordSet to
        /// decide when to report.
        /// </summary>
        private static List<IDevice> _setPasswordDevices;

        /// <summary>
        /// Reports DeviceIncompatible when the selected device lacks readout protection support,
        /// and UserAborted when a non-Expert user cancels the dialog. Otherwise it asks the
        /// strategy to set the password, and the result arrives through OrpPasswordSet.
        /// </summary>
        internal static void HandleOemReadoutProtection(ICommunicationManager commManager, IDeviceLayer deviceLayer, OemProtectionHandler handler, IWin32Window windowOwner)
        {
            var profile = Profile.GetApplicationProfile();
            // The strategy is chosen from the communication manager. The handler is attached
            // before any call that could raise PasswordSet.
            var orpHandler = OemProtectionStrategyFactory.GetOrpStrategy(commManager);
            orpHandler.PasswordSet += OrpPasswordSet;
            _delegateHandler = handler;
            _owner = windowOwner;
            // A SupportsOemReadoutProtection value of null counts as unsupported.
            if (SupportsOemReadoutProtection(deviceLayer))
            {
                // Expert keeps these defaults, so the strategy receives a null password and access
                // level 0.
                byte[] passwordBytes = null;
                byte accessLevelId = 0;

                // Expert doesn't need a password or an access level ID.
                if (profile != ApplicationProfile.Expert)
                {
                    if (ShowOemProtectionPasswordDialog(
                        out accessLevelId,
                        out passwordBytes,
                        OemPasswordType.ReadOutProtection, _owner) != DialogResult.OK)
                    {
                        _delegateHandler(OemProtectionStatus.UserAborted, string.Empty);
                        return;
                    }
                }

                // Uses the node of the device that is selected in the device layer at this moment.
                orpHandler.SetPassword(accessLevelId, passwordBytes, profile, deviceLayer.SelectedDevice.Node);
            }
            else
            {
                // Nothing is sent to the device, and the handler is told at once.
                _delegateHandler(OemProtectionStatus.DeviceIncompatible, string.Empty);
            }
        }
        
        /// <summary>
        /// Works like the single-device overload, but across a list. It asks for one password, sets
        /// it on each supporting device, and reports to the handler only when no devices are left
        /// in the queue.
        /// </summary>
        internal static void HandleOemReadoutProtection(ICommunicationManager commManager, List<IDevice> devices, OemProtectionHandler handler, IWin32Window windowOwner)
        {
            var profile = Profile.GetApplicationProfile();
            var orpHandler = OemProtectionStrategyFactory.GetOrpStrategy(commManager);
            orpHandler.PasswordSet += OrpMultipleDevicePasswordSet;
            _delegateHandler = handler;
            _owner = windowOwner;
            // The dialog appears only if at least one device supports readout protection. If none
            // does, the handler gets DeviceIncompatible once.
            if (devices.Any(SupportsOemReadoutProtection))
            {
                byte[] passwordBytes = null;
                byte accessLevelId = 0;

                // Expert doesn't need a password or an access level ID.
                if (profile != ApplicationProfile.Expert)
                {
                    if (ShowOemProtectionPasswordDialog(
                        out accessLevelId,
                        out passwordBytes,
                        OemPasswordType.ReadOutProtection, _owner) != DialogResult.OK)
                    {
                        _delegateHandler(OemProtectionStatus.UserAborted, string.Empty);
                        return;
                    }
                }

                // Unsupported devices are dropped. For example, with 3 devices of which 2 support
                // protection, SetPassword is called twice, with the same password each time.
                _setPasswordDevices = devices.Where(SupportsOemReadoutProtection).ToList();

                // Takes devices from the front of the queue and removes each one before its
                // SetPassword call, so the queue is already empty when the last call is made.
                while (_setPasswordDevices.Any())
                {
                    var device = _setPasswordDevices.First();
                    _setPasswordDevices.RemoveAt(0);

                    // The same access level and password bytes go to every device. Under Expert
                    // these are 0 and null.
                    orpHandler.SetPassword(accessLevelId, passwordBytes, profile, device.Node);
                }
            }
            else
            {
                _delegateHandler(OemProtectionStatus.DeviceIncompatible, string.Empty);
            }
        }

        /// <summary>
        /// Unlike the overloads above, it asks the strategy whether a password is needed and checks
        /// no device support. It returns false after UserAborted, and true once SetPassword has
        /// been called.
        /// </summary>
        internal static bool HandleOemReadoutProtectionForEngineering(ICommunicationManager commManager, IDeviceLayer deviceLayer, OemProtectionHandler handler, IWin32Window windowOwner)
        {
            _delegateHandler = handler;
            var profile = Profile.GetApplicationProfile();
            var orpHandler = OemProtectionStrategyFactory.GetOrpStrategy(commManager);
            orpHandler.PasswordSet += OrpPasswordSet;
            _owner = windowOwner;
            byte[] passwordBytes = null;
            byte accessLevelId = 0;
            // The dialog is shown only when the strategy requires a password, and only a Cancel
            // result aborts. Any other dialog result goes on with the values the form returned.
            if (orpHandler.UserNeedToPresentPassword(profile) &&
                ShowOemProtectionPasswordDialog(
                    out accessLevelId,
                    out passwordBytes,
                    OemPasswordType.ReadOutProtection, _owner) == DialogResult.Cancel)

            {
                _delegateHandler(OemProtectionStatus.UserAborted, string.Empty);
                return false;
            }
            
            // Called even when no dialog was shown, with a null password and access level 0.
            orpHandler.SetPassword(accessLevelId, passwordBytes, profile, deviceLayer.SelectedDevice.Node);
            return true;
        }

        /// <summary>
        /// Results that arrive while devices are still queued are not forwarded. Once the queue is
        /// empty, each result that arrives is passed on.
        /// </summary>
        internal static void OrpMultipleDevicePasswordSet(object sender, OemProtectionEventArgs e)
        {
            if(!_setPasswordDevices.Any())
                _delegateHandler(e.Status, e.Message);
        }

        /// <summary>
        /// Passes the strategy's status and message to the current handler unchanged.
        /// </summary>
        internal static void OrpPasswordSet(object sender, OemProtectionEventArgs e)
        {
            _delegateHandler(e.Status, e.Message);
        }

        /// <summary>
        /// Under Expert, or when setPassword is false, no dialog appears and VerifyPassword gets a
        /// null password. The outcome comes back through OwpPasswordVerified.
        /// </summary>
        internal static void HandleOemWriteProtection(ICommunicationManager commManager, IDeviceLayer deviceLayer, OemProtectionHandler handler, bool setPassword, int featureVersion, IWin32Window windowOwner, List<IFeatureInfo> featureInfos)
        {
            var profile = Profile.GetApplicationProfile();
            var owpHandler = OemProtectionStrategyFactory.GetOwpStrategy(commManager, featureVersion, featureInfos);
            owpHandler.PasswordVerified += OwpPasswordVerified;
            _delegateHandler = handler;
            _owner = windowOwner;
            // Stays null unless the dialog below runs and returns OK.
            byte[] passwordBytes = null;

            // Expert doesn't need a password 
            if (profile != ApplicationProfile.Expert &&
                setPassword &&
                ShowOemProtectionPasswordDialog(out passwordBytes, OemPasswordType.WriteProtection, _owner) != DialogResult.OK)
            {
                _delegateHandler(OemProtectionStatus.UserAborted, string.Empty);
                return;
            }

            // Passes setPassword on to the strategy along with the selected device's node. The
            // strategy's PasswordVerified event delivers the status to the handler.
            owpHandler.VerifyPassword(passwordBytes, profile, commManager, setPassword, deviceLayer.SelectedDevice.Node);
        }

        /// <summary>
        /// Builds a fresh write-protection strategy with no feature information, only to end the
        /// communication session on the selected device.
        /// </summary>
        internal static void EndOemWriteProtection(ICommunicationManager commManager, IDeviceLayer deviceLayer, int featureVersion)
        {
            var owpHandler = OemProtectionStrategyFactory.GetOwpStrategy(commManager, featureVersion, null);
            owpHandler.EndCommunication(commManager, deviceLayer);
        }

        internal static void OwpPasswordVerified(object sender, OemProtectionEventArgs e)
        {
            _delegateHandler(e.Status, e.Message);
        }

        /// <summary>
        /// Convenience overload for write protection. It discards the access level that the form
        /// returns.
        /// </summary>
        internal static DialogResult ShowOemProtectionPasswordDialog(out byte[] passwordBytes, OemPasswordType type, IWin32Window owner)
        {
            byte accessLevelId;
            return ShowOemProtectionPasswordDialog(out accessLevelId, out passwordBytes, type, owner);
        }

        /// <summary>
        /// Shows the password form modally and returns its DialogResult, password and access level.
        /// Before the dialog assigns them, the values are Cancel, null and 0.
        /// </summary>
        internal static DialogResult ShowOemProtectionPasswordDialog(out byte accessLevelId, out byte[] passwordBytes, OemPasswordType type, IWin32Window owner)
        {
            var result = DialogResult.Cancel;
            var pb = default(byte[]);
            var al = default(byte);

            // Out parameters cannot be used inside a lambda, so the form's results go to locals
            // and are copied out afterwards. The owner must be a Control, or the cast throws
            // InvalidCastException.
            Threading.ExecuteAction(() =>
            {
                using (var frm = new OemPasswordForm(type))
                {
                    result = frm.ShowDialog(owner);
                    pb = frm.Password;
                    al = frm.AccessLevelId;
                }
            }, (Control)owner);

            // Copied only after ExecuteAction returns, so the caller sees whatever the lambda
            // stored.
            passwordBytes = pb;
            accessLevelId = al;

            return result;
        }

        /// <summary>
        /// Reads the selected device's nullable flag. A null value gives false.
        /// </summary>
        private static bool SupportsOemReadoutProtection(IDeviceLayer deviceLayer)
        {
            return deviceLayer.SelectedDevice.DeviceProperties.SupportsOemReadoutProtection.HasValue ? deviceLayer.SelectedDevice.DeviceProperties.SupportsOemReadoutProtection.Value : false;
        }

        /// <summary>
        /// Same rule for a single device. This overload serves as the predicate for Any and Where
        /// in the multi-device path.
        /// </summary>
        private static bool SupportsOemReadoutProtection(IDevice device)
        {
            return device.DeviceProperties.SupportsOemReadoutProtection.HasValue ? device.DeviceProperties.SupportsOemReadoutProtection.Value : false;
        }

    }
    /// <summary>
    /// Static helpers for password dialogs: converting text fields to bytes and normalising numeric
    /// input.
    /// </summary>
    class PasswordInputValidation
    {
        /// <summary>
        /// Appends each entry that parses as a byte to the caller's list and returns true only if
        /// every entry parsed. For example, "12", "300", "7" adds 12 and 7 and returns false.
        /// </summary>
        public static bool TryParseStringsAsBytes(List<string> strings, List<byte> bytes)
        {
            // Any empty entry rejects the whole input before anything is added to bytes. A null
            // entry is not caught here, but its parse fails below.
            if (strings.Any(
                p => p == string.Empty))
            {
                return false;
            }
            else
            {
                var anyEntryFailed = false;

                // Parsing goes on past a failed entry, so bytes can hold a partial result even
                // when false is returned.
                foreach (var str in strings)
                {
                    byte passwordByte;

                    // byte.TryParse accepts only 0 to 255, so "256" or "-1" marks the input as
                    // failed.
                    if (byte.TryParse(str, out passwordByte))
                    {
                        bytes.Add(passwordByte);
                    }
                    else
                    {
                        // The remaining entries are still parsed.
                        anyEntryFailed = true;
                    }
                }

                // The result is false when at least one entry failed to parse.
                if(anyEntryFailed == true)
                    return false;
                else
                    return true;
            }

        }

        /// <summary>
        /// Returns an empty string for null or empty input. Text that parses as an int is passed
        /// through Validation.Clip with the bounds and written back in invariant form, and any
        /// other text is returned unchanged.
        /// </summary>
        public static string ValidateInput(string inputText, int minValue, int maxValue)
        {
            if (string.IsNullOrEmpty(inputText))
                return string.Empty;

            // Non-numeric text such as "abc" skips this block and is returned exactly as it was
            // typed.
            if (int.TryParse(inputText, out int value))
            {
                value = Validation.Clip(value, minValue, maxValue);
                inputText = value.ToString(CultureInfo.InvariantCulture);
            }

            return inputText;
        }
    }
}
