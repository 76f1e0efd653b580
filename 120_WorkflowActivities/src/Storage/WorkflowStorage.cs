using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using CommLayer;
using CommLayerInterface;
using DevLayer;
using DevLayer.Activity;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.FileHandler;
using FeaturesHandler;
using FeaturesHandler.Activity;
using FeaturesHandler.MasterFeatureHandler;
using Scheduler;
using Scheduler.Activity;
using Security.Activity;
using Traceability.Activity;
using Utility;
using WorkflowDataHandler;

namespace WorkflowActivities.Storage
{
    /// <summary>
    /// The data one workflow run shares between its activities: every activity gets this storage
    /// as its content. Setting the step, the message or the user's action raises StorageChangedEvent.
    /// </summary>
    public class WorkflowStorage :
        IOpenFileActivityContent, ICheckIfDeviceMatchesFileActivityContent, IConvertFeatureDataActivityContent,
        IFeatureCompletenessValidationActivityContent, IWriteFeatureDataActivityContent, IVerifyFeatureDataActivityContent,
        IReadFeatureDataActivityContent, ISetFeatureWriteFlagsActivityContent,
        IInitializeFinalizeCommunicationActivityContent, IIdentifyDeviceActivityContent, IIdenticalDeviceComparisonActivityContent,
        IAccessLevelActivityContent, IResetShortAddressActivityContent, ICheckIfDevicePresentActivityContent,
        ILogDevicePropertiesActivityContent, IWaitForDeviceActivityBaseContent,
        ITraceabilityActivityContent, IHandleOwpActivityContent,
        ILoadScheduleFileActivityContent, ICheckScheduleFileActivityContent, IExecuteScheduleActivityContent
    {
        private UserAction _userAction;
        private Step _currentStep;
        private string _guiMessage;
        private WorkflowConfiguration _workflowConfiguration = new WorkflowConfiguration { WriteAndVerify = true, IsValid = true };

        public event EventHandler StorageChangedEvent;

        public event EventHandler WorkflowConfigurationChanged;

        #region Run state

        public ExitCode LastExitCode { get; set; }

        public UserAction UserAction
        {
            get { return _userAction; }
            set
            {
                _userAction = value;
                OnStorageChanged();
            }
        }

        public bool EarlierActivityFailed { get; set; }

        public Step CurrentStep
        {
            get { return _currentStep; }
            set
            {
                _currentStep = value;
                OnStorageChanged();
            }
        }

        public string GuiMessage
        {
            get { return _guiMessage; }
            set
            {
                _guiMessage = value;
                OnStorageChanged();
            }
        }

        public object[] GuiMessageParams { get; set; }

        /// <summary>Step name and message in one: sets both, then tells the listeners once.</summary>
        public Tuple<string, string> StepAndGuiMessage
        {
            get { return new Tuple<string, string>(_currentStep.ToString(), _guiMessage); }
            set
            {
                GuiMessageParams = null;
                _guiMessage = value?.Item2;
                SetCurrentStep(value?.Item1);
            }
        }

        public Tuple<string, string, object[]> StepAndGuiMessageParams
        {
            get { return new Tuple<string, string, object[]>(_currentStep.ToString(), _guiMessage, GuiMessageParams); }
            set
            {
                GuiMessageParams = value?.Item3;
                _guiMessage = value?.Item2;
                SetCurrentStep(value?.Item1);
            }
        }

        /// <summary>
        /// Activities report their step by the name in their own step enum; the name is looked up in
        /// Step, and a name Step does not hold gives Step.Unknown.
        /// </summary>
        public void SetCurrentStep(string step)
        {
            Step parsed;
            CurrentStep = !string.IsNullOrEmpty(step) && Enum.TryParse(step, out parsed) ? parsed : Step.Unknown;
        }

        public ConfigurationResult ConfigurationResult { get; set; }

        #endregion

        #region Settings of the run

        public CommType CommunicationType { get; set; }

        public string SelectedInterface { get; set; }

        public string SelectedPort { get; set; }

        public byte? CommunicationAddress { get; set; }

        public bool IdentifyOnly { get; set; }

        public string SelectedLanguage { get; set; }

        public DeviceConfigurationMode ConfigurationMode { get; set; }

        /// <summary>What configures the devices; a run configures from its feature file unless set otherwise.</summary>
        public DeviceConfigurationType ConfigurationType { get; set; } = DeviceConfigurationType.FeatureFile;

        public FeatureFileSelectionMode FeatureFileSelectionMode { get; set; }

        /// <summary>The folder of feature files barcode reading chooses from.</summary>
        public string BarcodeReadingFeaturesFilesLocation { get; set; }

        /// <summary>The program profile the workflow runs for.</summary>
        public WorkflowProfile ApplicationProfile { get; set; }

        public bool UserPreferencesLoadFailure { get; set; }

        public bool UseLocalPreferences { get; set; }

        public bool UseWorkflowConfigFile { get; set; }

        public bool CheckUniqueId { get; set; }

        public bool DisplayFeatures { get; set; }

        public uint BatchSize { get; set; }

        public uint BatchProgress { get; set; }

        public string FileLocation { get; set; }

        public string WorkflowConfigurationFileLocation { get; set; }

        public string SupportedDevicesFileLocation { get; set; }

        public string SchedulerFileLocation { get; set; }

        public string SingleShotSchedulerFileLocation { get; set; }

        public bool ScheduleOutputEnabled { get; set; }

        public string CityTouchClientSerializedViewmodelsLocation { get; set; }

        /// <summary>The workflow file's settings; replacing them tells WorkflowConfigurationChanged.</summary>
        public WorkflowConfiguration WorkflowConfiguration
        {
            get { return _workflowConfiguration; }
            set
            {
                _workflowConfiguration = value;
                WorkflowConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool WriteAndVerify => WorkflowConfiguration.WriteAndVerify;

        public bool MultipleDeviceConfiguring => WorkflowConfiguration.MultipleDeviceConfiguring;

        public bool CommissionAll => WorkflowConfiguration.CommissionAll;

        public bool DaliFactoryNew => WorkflowConfiguration.DaliFactoryNew;

        public bool CheckDeviceModel => WorkflowConfiguration.CheckDeviceModel;

        /// <summary>The device-model check as the workflow file set it, kept when the run starts.</summary>
        public bool CheckdevicemodelConfig { get; set; }

        public bool CheckDeviceNameOnly => WorkflowConfiguration.CheckDeviceNameOnly;

        public bool NoCheckDeviceNameAnd12NC => WorkflowConfiguration.NoCheckDeviceNameAnd12NC;

        public bool EcoFactoryLinkEnabled => WorkflowConfiguration.EcoFactoryLinkEnabled;

        public string EcoFactoryLinkOutputLocation => WorkflowConfiguration.EcoFactoryLinkOutputLocation;

        #endregion

        #region Label data

        public bool LabelDataEnabled { get; set; }

        public string LabelDataLocation { get; set; }

        public bool LabelPrintingIncludeUniqueIdOfDevice { get; set; }

        public bool LabelPrintingEnablePrinter { get; set; }

        public string LabelPrintingSelectedPrinter { get; set; }

        public bool LabelPrintingPrintVersion { get; set; }

        public bool LabelPrintingPrintQrCode { get; set; }

        public bool LabelPrintingPrintFeature1 { get; set; }

        public bool LabelPrintingPrintFeature2 { get; set; }

        public bool LabelPrintingPrintDeviceUniqueId { get; set; }

        public bool LabelPrintingPrintDate { get; set; }

        public bool LabelPrintingPrintCustomField1 { get; set; }

        public bool LabelPrintingPrintCustomField2 { get; set; }

        /// <summary>The user adds device-specific label data (the custom fields) before the label is made.</summary>
        public bool LabelPrintingSpecificData { get; set; }

        public LabelFeature LabelFeature1 { get; set; }

        public LabelFeature LabelFeature2 { get; set; }

        /// <summary>Label size in inches.</summary>
        public decimal LabelWidth { get; set; }

        public decimal LabelHeight { get; set; }

        public int LabelFontSize { get; set; }

        /// <summary>The label image of the configured device, for printing.</summary>
        public System.Drawing.Image LabelImage { get; set; }

        /// <summary>The label file of the last configured device (written by GenerateAndExportLabelData).</summary>
        public string LabelDataFile { get; set; }

        #endregion

        #region Data logging

        public bool DataLoggingEnabled { get; set; }

        public string DataLoggingFileLocation { get; set; }

        public DataLoggingFileGenerationFrequency DataLoggingFileGenerationFrequency { get; set; }

        public bool DataLoggingReadDevicePropertiesEnabled { get; set; }

        /// <summary>The user fills the custom fields of the data log for each device.</summary>
        public bool DataLoggingUseCustomData { get; set; }

        public DataloggingCustomFields DataLoggingCustomFields { get; set; } = new DataloggingCustomFields();

        /// <summary>What GetDeviceProperties read from the configured device, for the data log.</summary>
        public DataloggingDeviceInfo DeviceProperties { get; set; } = new DataloggingDeviceInfo();

        #endregion

        #region Communication and devices

        public ICommunicationManager CommunicationManager { get; set; }

        public IDeviceLayer DevLayer { get; set; }

        public IFeaturesHandlerInitializers FeaturesHandlerInitializers { get; set; }

        public IDevice ReadDevice { get; set; }

        public IDevice WriteDevice { get; set; }

        public bool DeviceConnected { get; set; }

        public List<string> UniqueDeviceIds { get; set; } = new List<string>();

        public List<ushort> InvalidDirtyBitsMemoryBanks { get; set; } = new List<ushort>();

        public Dictionary<string, string> UnsupportedDevices { get; set; } = new Dictionary<string, string>();

        public SupportedDevicesCollection SupportedDevicesCollection { get; set; }

        #endregion

        #region Features

        public SaveData FeatureConfigFileData { get; set; }

        public OemWriteProtection OemWriteProtection { get; set; }

        public List<string> UnsupportedFeatures { get; set; } = new List<string>();

        public bool SkipReloadingFile { get; set; }

        public bool FirstTimeOrBatchCanceled { get; set; } = true;

        public List<IFeatureSettings> ConvertedFeatureConfigFileData { get; set; }

        public Dictionary<IDevice, LinkedList<IMasterFeatureHandler>> DeviceFeatures { get; set; } = new Dictionary<IDevice, LinkedList<IMasterFeatureHandler>>();

        public List<IFeatureSettings> UnknownFeatures { get; set; } = new List<IFeatureSettings>();

        public List<IFeatureInfo> UnmappedFeatures { get; set; } = new List<IFeatureInfo>();

        public List<IFeatureInfo> FeaturesWrittenToDevice { get; set; } = new List<IFeatureInfo>();

        /// <summary>The feature infos of every feature handler of the write device.</summary>
        public List<IFeatureInfo> FeatureInfos
        {
            get
            {
                LinkedList<IMasterFeatureHandler> handlers;
                if (WriteDevice == null || DeviceFeatures == null || !DeviceFeatures.TryGetValue(WriteDevice, out handlers))
                {
                    return new List<IFeatureInfo>();
                }

                return handlers.SelectMany(h => h.FeatureInfos).ToList();
            }
        }

        #endregion

        #region Schedules

        public Dictionary<ScheduleFileTypes, Schedule> Schedules { get; set; } = new Dictionary<ScheduleFileTypes, Schedule>();

        #endregion

        protected void OnStorageChanged()
        {
            StorageChangedEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
