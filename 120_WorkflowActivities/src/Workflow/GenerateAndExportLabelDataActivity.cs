using System;
using System.Collections.Generic;
using System.IO;
using ActivitiesInterface;
using FeatureGenerics.ViewModel;
using FeaturesHandler.Export.FileHandler;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities.Workflow
{
    /// <summary>
    /// With label data on (/l), writes the label data of the configured device: its feature settings
    /// (and, with /lu, its unique id) as a CSV file named by the device's identifier in the label folder.
    /// </summary>
    public class GenerateAndExportLabelDataActivity : WorkflowActivity
    {
        private const string UNIQUE_ID_GROUP = "Device";
        private const string UNIQUE_ID_ITEM = "UniqueId";

        public GenerateAndExportLabelDataActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.GenerateAndExportLabelData;

        protected override void RunActivity()
        {
            if (!Storage.LabelDataEnabled)
            {
                Succeed();
                return;
            }

            List<SerializedFeatureItemData> labelData;
            string fileName;
            try
            {
                labelData = GetSerializedFeatureItems(Storage.WriteDevice);
                var id = GetDeviceIdentifier(Storage.WriteDevice);
                if (Storage.LabelPrintingIncludeUniqueIdOfDevice)
                {
                    labelData.Insert(0, new SerializedFeatureItemData(UNIQUE_ID_GROUP, itemValues: new List<SerializedFeatureItemData> { new SerializedFeatureItemData(UNIQUE_ID_ITEM, id) }));
                }

                fileName = Path.Combine(Storage.LabelDataLocation, string.IsNullOrEmpty(id) ? DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") : id);
            }
            catch (Exception e)
            {
                Fail(Step.GenerateLabelDataError, ExitCode.LabelDataGenerationFailed, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.GenerateAndExportLabelDataActivity_UnableToGenerateLabelData), e.Message));
                return;
            }

            try
            {
                WorkflowDataHandler.SerializedFeatureItemDataExporterFactory.CreateExporter(FileFormat.Csv).Export(labelData, fileName);
                Storage.LabelDataFile = fileName + ".csv";
            }
            catch (Exception e)
            {
                Fail(Step.ExportLabelDataError, ExitCode.LabelDataExportFailed, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.GenerateAndExportLabelDataActivity_UnableToExportLabelData), e.Message));
                return;
            }

            Succeed();
        }
    }
}
