using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DevLayer;
using FileHandler;
using Languages.Resources;
using Scheduler;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace MultiOneWorkflowCore
{
    /// <summary>
    /// Puts the settings of a program (command line or preferences) and the files they name into the
    /// workflow storage. A setting or file that cannot be used throws WorkflowConfiguratorException
    /// with the message to show.
    /// </summary>
    public static class WorkflowConfigurator
    {
        /// <summary>
        /// Reads the workflow configuration file for the storage's protocol into the storage's
        /// WorkflowConfiguration (changed in place, so WorkflowConfigurationChanged is not raised).
        /// </summary>
        public static void ConfigureStorageByWorkflowConfigurationFile(WorkflowStorage storage, string workflowFile)
        {
            var parser = new WorkflowFileParser();
            try
            {
                parser.ParseWorkflowFile(workflowFile, storage.CommunicationType);
            }
            catch (WorkflowFileParserException e)
            {
                throw new WorkflowConfiguratorException(e.Message, e);
            }
            catch (ArgumentException e)
            {
                throw new WorkflowConfiguratorException(e.Message, e);
            }

            var configuration = storage.WorkflowConfiguration;
            configuration.WriteAndVerify = parser.WriteAndVerify;
            configuration.IdentifyAlways = parser.IdentifyAlways;
            configuration.MultipleDeviceConfiguring = parser.MultipleDeviceConfiguring;
            configuration.CommissionAll = parser.CommissionAll;
            configuration.CheckDeviceModel = parser.CheckDeviceModel;
            configuration.DaliFactoryNew = parser.DaliFactoryNew;
            configuration.CheckDevicePresent = parser.CheckDevicePresent;
            configuration.EcoFactoryLinkOutputLocation = parser.EcoFactoryLinkOutputLocation;
            configuration.EcoFactoryLinkEnabled = parser.EcoFactoryLinkEnabled;
            configuration.AllMandatoryFieldsProvided = parser.AllMandatoryFieldsProvided;
            configuration.IsValid = true;
            configuration.ErrorMessage = string.Empty;
            storage.WorkflowConfigurationFileLocation = workflowFile;
        }

        /// <summary>Reads the supported devices file (Products/Product XML) into the storage.</summary>
        public static void ConfigureStorageBySupportedDevicesFile(WorkflowStorage storage, string supportedDevicesFile)
        {
            storage.SupportedDevicesFileLocation = supportedDevicesFile;
            if (string.IsNullOrEmpty(supportedDevicesFile))
            {
                storage.SupportedDevicesCollection = null;
                return;
            }

            try
            {
                using (var stream = File.OpenRead(supportedDevicesFile))
                {
                    storage.SupportedDevicesCollection = (SupportedDevicesCollection)new XmlSerializer(typeof(SupportedDevicesCollection)).Deserialize(stream);
                }
            }
            catch (FileNotFoundException e)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_SupportedDevicesFileNotFound, supportedDevicesFile, e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_SupportedDevicesFilePathNotFound, supportedDevicesFile, e);
            }
            catch (InvalidOperationException e)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_SupportedDevicesFileWrongOrCorrupt, supportedDevicesFile, e);
            }
        }

        /// <summary>
        /// Checks that the schedule file can be read and sets it as the schedule of the run
        /// (LoadScheduleFileActivity loads it when the run starts).
        /// </summary>
        public static void ConfigureStorageBySchedulerFile(WorkflowStorage storage, string schedulerFile, bool scheduleOutputEnabled)
        {
            storage.SchedulerFileLocation = schedulerFile;
            storage.ScheduleOutputEnabled = scheduleOutputEnabled;
            if (string.IsNullOrEmpty(schedulerFile))
            {
                return;
            }

            if (!File.Exists(schedulerFile))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_SchedulerFilePathNotFound, schedulerFile, null);
            }

            try
            {
                new ScheduleFileHandler(new NonStaticFileAccessor()).Load(schedulerFile, false, new Dictionary<int, string>());
            }
            catch (Exception e)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_SchedulerFileWrongOrCorrupt, schedulerFile, e);
            }
        }

        /// <summary>Label data export (/l, /lu): the folder is made when it does not exist.</summary>
        public static void ConfigureStorageByLabelDataSettings(WorkflowStorage storage, bool enabled, string location, bool specificData, bool includeUniqueIdOfDevice)
        {
            storage.LabelDataEnabled = enabled;
            storage.LabelDataLocation = location;
            storage.LabelPrintingSpecificData = specificData;
            storage.LabelPrintingIncludeUniqueIdOfDevice = includeUniqueIdOfDevice;
            if (!enabled)
            {
                return;
            }

            if (string.IsNullOrEmpty(location))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_LabelDataFolderNotSet, null, null);
            }

            try
            {
                Directory.CreateDirectory(location);
            }
            catch (Exception e)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_UnableToCreateLabelDataFolder, location, e);
            }
        }

        /// <summary>Label printing: size, printer and the fields the label shows.</summary>
        public static void ConfigureStorageByLabelDataPrintingSettings(WorkflowStorage storage, int fontSize, decimal width, decimal height,
            bool enablePrinter, string selectedPrinter, bool printFeature1, LabelFeature feature1, bool printFeature2, LabelFeature feature2,
            bool printCustomField1, bool printCustomField2, bool printDate, bool printDeviceUniqueId, bool printVersion, bool printQrCode,
            bool checkDeviceModel)
        {
            storage.LabelFontSize = fontSize;
            storage.LabelWidth = width;
            storage.LabelHeight = height;
            storage.LabelPrintingEnablePrinter = enablePrinter;
            storage.LabelPrintingSelectedPrinter = selectedPrinter;
            storage.LabelPrintingPrintFeature1 = printFeature1;
            storage.LabelFeature1 = feature1;
            storage.LabelPrintingPrintFeature2 = printFeature2;
            storage.LabelFeature2 = feature2;
            storage.LabelPrintingPrintCustomField1 = printCustomField1;
            storage.LabelPrintingPrintCustomField2 = printCustomField2;
            storage.LabelPrintingPrintDate = printDate;
            storage.LabelPrintingPrintDeviceUniqueId = printDeviceUniqueId;
            storage.LabelPrintingPrintVersion = printVersion;
            storage.LabelPrintingPrintQrCode = printQrCode;
            storage.CheckdevicemodelConfig = checkDeviceModel;
            if (!enablePrinter)
            {
                return;
            }

            if (!(printFeature1 || printFeature2 || printCustomField1 || printCustomField2 || printDate || printDeviceUniqueId || printVersion || printQrCode))
            {
                throw Error(WorkflowStrings.Workflowconfigurator_NoLabelContentItemIsSelected, null, null);
            }

            if (string.IsNullOrEmpty(selectedPrinter))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_PrinterNotSelected, null, null);
            }

            var installed = PrinterModule.PrinterUtility.AllInstalledPrinters();
            if (installed.Count == 0)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_NoPrinterInstalled, null, null);
            }

            if (!installed.Contains(selectedPrinter))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_SelectedPrinterIsNotInstalled, selectedPrinter, null);
            }
        }

        /// <summary>Barcode reading picks the feature file from a folder of feature files, which must exist.</summary>
        public static void ConfigureStorageByBarcodeReadingSettings(WorkflowStorage storage, FeatureFileSelectionMode featureFileSelectionMode, string featuresFilesLocation)
        {
            storage.FeatureFileSelectionMode = featureFileSelectionMode;
            storage.BarcodeReadingFeaturesFilesLocation = featuresFilesLocation;
            if (featureFileSelectionMode != FeatureFileSelectionMode.MultipleFeatureFilesOnly)
            {
                return;
            }

            if (string.IsNullOrEmpty(featuresFilesLocation))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_BarcodeReadingFeaturesFilesFolderNotSet, null, null);
            }

            if (!Directory.Exists(featuresFilesLocation))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_BarcodeReadingFeaturesFilesFolderNotFound, featuresFilesLocation, null);
            }
        }

        /// <summary>Data logging (/dll, /dlf, /dldp): the folder is made when it does not exist.</summary>
        public static void ConfigureStorageByDataLoggingSettings(WorkflowStorage storage, bool enabled, string location,
            DataLoggingFileGenerationFrequency frequency, bool readDeviceProperties, bool useCustomData)
        {
            storage.DataLoggingEnabled = enabled;
            storage.DataLoggingFileLocation = location;
            storage.DataLoggingFileGenerationFrequency = frequency;
            storage.DataLoggingReadDevicePropertiesEnabled = readDeviceProperties;
            storage.DataLoggingUseCustomData = useCustomData;
            if (!enabled)
            {
                return;
            }

            if (string.IsNullOrEmpty(location))
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_DataLoggingFolderNotSet, null, null);
            }

            try
            {
                Directory.CreateDirectory(location);
            }
            catch (Exception e)
            {
                throw Error(WorkflowStrings.WorkflowConfigurator_UnableToCreateDataLoggingFileDataFolder, location, e);
            }
        }

        private static WorkflowConfiguratorException Error(string text, string argument, Exception innerException)
        {
            return new WorkflowConfiguratorException(string.Format(Languages.Languages.PrefixWithErrorNumber(text), argument), innerException);
        }
    }
}
