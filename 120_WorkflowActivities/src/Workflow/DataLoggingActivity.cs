using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ActivitiesInterface;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.Workflow
{
    /// <summary>
    /// With data logging on (/dll), logs the configured device: its device info, its feature settings
    /// and how its configuration went, as a Datalogging record. With frequency Device each device gets
    /// its own file; with EachDay/EachWeek/EachMonth the records of that period are added to one file.
    /// </summary>
    public class DataLoggingActivity : WorkflowActivity
    {
        private const byte DATALOGGING_VERSION = 1;

        public DataLoggingActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.DataLogging;

        protected override void RunActivity()
        {
            if (!Storage.DataLoggingEnabled)
            {
                Succeed();
                return;
            }

            if (!Directory.Exists(Storage.DataLoggingFileLocation))
            {
                Fail(Step.DataLoggingError, ExitCode.InvalidDataLoggingFileLocation, Storage.DataLoggingFileLocation);
                return;
            }

            var now = DateTime.Now;
            var filePath = Path.Combine(Storage.DataLoggingFileLocation, GetFileName(now));
            if (Storage.DataLoggingFileGenerationFrequency == DataLoggingFileGenerationFrequency.Device && File.Exists(filePath))
            {
                Fail(Step.DataLoggingError, ExitCode.DataLoggingFileAlreadyExists, filePath);
                return;
            }

            try
            {
                var record = CreateRecord(now);
                var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (var stream = new FileStream(filePath, FileMode.Append, FileAccess.Write))
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    var namespaces = new XmlSerializerNamespaces();
                    namespaces.Add(string.Empty, string.Empty);
                    new XmlSerializer(typeof(Datalogging)).Serialize(writer, record, namespaces);
                    writer.WriteWhitespace(Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                Fail(Step.DataLoggingError, ExitCode.DataLoggingFileNotValid, e.Message);
                return;
            }

            Succeed();
        }

        private string GetFileName(DateTime now)
        {
            switch (Storage.DataLoggingFileGenerationFrequency)
            {
                case DataLoggingFileGenerationFrequency.EachDay:
                    return now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".xml";
                case DataLoggingFileGenerationFrequency.EachWeek:
                    return string.Format(CultureInfo.InvariantCulture, "{0:yyyy}_W{1:00}.xml", now,
                        CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));
                case DataLoggingFileGenerationFrequency.EachMonth:
                    return now.ToString("yyyyMM", CultureInfo.InvariantCulture) + ".xml";
                default:
                    var id = GetDeviceIdentifier(Storage.WriteDevice ?? Storage.ReadDevice);
                    return now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + (string.IsNullOrEmpty(id) ? string.Empty : "_" + id) + ".xml";
            }
        }

        private Datalogging CreateRecord(DateTime now)
        {
            var device = Storage.WriteDevice ?? Storage.ReadDevice;
            var record = new Datalogging { Version = DATALOGGING_VERSION };

            var info = Storage.DeviceProperties ?? new DataloggingDeviceInfo();
            if (device != null && string.IsNullOrEmpty(info.DeviceName))
            {
                info.DeviceName = device.DisplayName ?? string.Empty;
                info.DeviceVersion = device.Version ?? string.Empty;
                info.TwelveNc = device.TwelveNC ?? string.Empty;
                info.DeviceIdentifier = GetDeviceIdentifier(device);
            }
            record.Device.DeviceInfo = info;

            var features = GetSerializedFeatureItems(device);
            if (features.Any())
            {
                record.Device.Features = new SerializedFeatureItemDataXmlExporter().Export(features).Cast<XmlNode>().ToArray();
            }

            var configuration = Storage.WorkflowConfiguration;
            record.Device.ConfigurationData = new DataloggingConfigurationData
            {
                DateTime = now.ToString("s", CultureInfo.InvariantCulture),
                SchedulerFile = Storage.SchedulerFileLocation ?? string.Empty,
                FeatureFileLocation = Storage.FileLocation ?? string.Empty,
                ConfigurationResult = Storage.EarlierActivityFailed ? DevLayer.Activity.ConfigurationResult.Failure : Storage.ConfigurationResult,
                Protocol = Storage.CommunicationType,
                BatchInfo = new DataloggingBatchInfo { BatchSize = Storage.BatchSize, BatchProgress = Storage.BatchProgress },
                CustomFields = Storage.DataLoggingCustomFields,
                WorkflowConfiguration = new DataloggingWorkflowConfiguration
                {
                    FileLocation = Storage.WorkflowConfigurationFileLocation ?? string.Empty,
                    Verify = ToText(configuration.WriteAndVerify),
                    IdentifyAlways = ToText(configuration.IdentifyAlways),
                    MultiDevice = ToText(configuration.MultipleDeviceConfiguring),
                    CommissionAll = ToText(configuration.CommissionAll),
                    CheckDevicemodel = ToText(configuration.CheckDeviceModel),
                    DaliFactoryNew = ToText(configuration.DaliFactoryNew),
                    CheckDevicePresent = ToText(configuration.CheckDevicePresent)
                }
            };

            return record;
        }

        private static string ToText(bool value)
        {
            return value ? "true" : "false";
        }
    }
}
