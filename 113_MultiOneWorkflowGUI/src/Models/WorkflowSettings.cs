/*
 * Holds the user's workflow choices with no logic of its own: protocol, interface and port, file
 * locations, label printing and logging options, and DALI flags. WorkflowSettingsManager saves it
 * to user.config and loads it back through an XML handler, so changing a property's name or type
 * changes what the stored file holds. A new instance, as made when no file exists or loading
 * fails, starts with CheckDeviceModel, five label print flags, DaliVerify, DaliIdentifyAlways and
 * DaliFactoryNew set true. Every other property starts at its type's default.
 */
using CommLayerInterface;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Models
{
    public class WorkflowSettings
    {
       
        public CommType SelectedProtocol
        {
            get;
            set;
        }

        public string SelectedInterface
        {
            get;
            set;
        }

        public string SelectedPort
        {
            get;
            set;
        }

        public string WorkflowConfigurationFileLocation
        {
            get;
            set;
        }

        public string SupportedDevicesFileLocation
        {
            get;
            set;
        }

        public string SchedulerFileLocation
        {
            get;
            set;
        }

        public bool LabelDataEnabled
        {
            get;
            set;
        }

        public bool LabelPrintingSpecificData
        {
            get;
            set;
        }

        public bool LabelPrintingIncludeUniqueIdOfDevice
        {
            get;
            set;
        }

        public bool LabelPrintingEnablePrinter
        {
            get;
            set;
        }

        public string LabelPrintingSelectedPrinter
        {
            get;
            set;
        }

        public bool LabelPrintingPrintCustomField1
        {
            get;
            set;
        }

        public bool LabelPrintingPrintCustomField2
        {
            get;
            set;
        }

        /// <summary>
        /// Width and height are decimals that start at 0 on a new instance, and this type puts no
        /// range on them.
        /// </summary>
        public decimal LabelWidth
        {
            get;
            set;
        }

        public decimal LabelHeight
        {
            get;
            set;
        }

        public bool CheckUniqueId
        {
            get;
            set;
        }

        public bool DisplayFeatures
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 0 on a new instance, and no minimum is applied here.
        /// </summary>
        public int LabelFontSize
        {
            get;
            set;
        }

        public LabelFeature LabelFeature1
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to true, unlike CheckUniqueId, so fresh settings check the device model but not
        /// the unique id.
        /// </summary>
        public bool CheckDeviceModel
        {
            get;
            set;
        } = true;

        public LabelFeature LabelFeature2
        {
            get;
            set;
        }

       

        public bool LabelPrintingPrintFeature1
        {
            get;
            set;
        }

        public bool LabelPrintingPrintFeature2
        {
            get;
            set;
        }

        public string LabelDataLocation
        {
            get;
            set;
        }

        /// <summary>
        /// A new instance starts at this enum's default value, as do SelectedProtocol,
        /// ConfigurationMode and DataLoggingFileGenerationFrequency.
        /// </summary>
        public FeatureFileSelectionMode FeatureFileSelectionMode
        {
            get;
            set;
        }

        public string BarcodeReadingFeaturesFilesLocation
        {
            get;
            set;
        }

        public string SelectedLanguage
        {
            get;
            set;
        }

        public bool DataLoggingEnabled
        {
            get;
            set;
        }

        public bool DataLoggingReadDevicePropertiesEnabled
        {
            get;
            set;
        }

        public bool DataLoggingUseCustomData
        {
            get;
            set;
        }

        public string DataLoggingFileLocation
        {
            get;
            set;
        }

        public DataLoggingFileGenerationFrequency DataLoggingFileGenerationFrequency
        {
            get;
            set;
        }

        public DeviceConfigurationMode ConfigurationMode { get; set; }

        /// <summary>
        /// These five print flags start true, so fresh settings print AOC current, date, device
        /// unique id, version and QR code until the user turns them off.
        /// </summary>
        public bool LabelPrintingPrintAocCurrent { get; set; } = true;

        public bool LabelPrintingPrintDate { get; set; } = true;

        public bool LabelPrintingPrintDeviceUniqueId { get; set; } = true;

        public bool LabelPrintingPrintVersion { get; set; } = true;

        public bool LabelPrintingPrintQrCode { get; set; } = true;
       

        public bool StartMaximized { get; set; }

        /// <summary>
        /// Nullable, so besides true and false these two can hold a third state; a new instance
        /// starts them at null.
        /// </summary>
        public bool? UseLocalPreferences { get; set; }

        public bool? UseWorkflowConfig { get; set; }

        /// <summary>
        /// DALI options: multiple-device and commission-all start false; verify, identify-always
        /// and factory-new start true.
        /// </summary>
        public bool DaliMultipleDevice { get; set; }

        public bool DaliVerify { get; set; } = true;

        public bool DaliCheckDevicePresent { get; set; }

        public bool DaliIdentifyAlways { get; set; } = true;

        public bool DaliFactoryNew { get; set; } = true;

        public bool DaliCommissionAll { get; set; }

    }
}
