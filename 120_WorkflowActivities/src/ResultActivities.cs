using System;
using System.IO;
using ActivitiesInterface;
using DevLayer.Activity;
using WorkflowActivities.Storage;
using WorkflowDataHandler;

namespace WorkflowActivities
{
    /// <summary>Records whether the device's configuration succeeded: it failed when any earlier activity failed.</summary>
    public class AssignConfigurationResultActivity : WorkflowActivity
    {
        public AssignConfigurationResultActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.AssignConfigurationResult;

        protected override void RunActivity()
        {
            Storage.ConfigurationResult = Storage.EarlierActivityFailed ? ConfigurationResult.Failure : ConfigurationResult.Success;
            Succeed();
        }
    }

    /// <summary>Lets the user add the device-specific text of the label before it is generated.</summary>
    public class AddSpecificLabelDataActivity : WorkflowActivity
    {
        public AddSpecificLabelDataActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.AddSpecificLabelData;

        protected override void RunActivity()
        {
            if (!WaitForUser())
            {
                InvokeDone(new CancelPurpose());
                return;
            }

            Succeed();
        }
    }

    /// <summary>
    /// Refuses a device whose identifier was already configured in this batch (when the unique-id
    /// check is on); else remembers it.
    /// </summary>
    public class UniqueIdCheckActivity : WorkflowActivity
    {
        public UniqueIdCheckActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.UniqueIdCheck;

        protected override void RunActivity()
        {
            var id = GetDeviceIdentifier(Storage.WriteDevice);
            if (Storage.CheckUniqueId && !string.IsNullOrEmpty(id) && Storage.UniqueDeviceIds.Contains(id))
            {
                Fail(Step.UniqueIdCheckFailure, ExitCode.DeviceIdCheck, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.UniqueIdCheckActivity_DeviceAlreadyConfigured), id));
                return;
            }

            if (!string.IsNullOrEmpty(id) && !Storage.UniqueDeviceIds.Contains(id))
            {
                Storage.UniqueDeviceIds.Add(id);
            }

            Succeed();
        }
    }

    /// <summary>
    /// Writes the feature settings of the configured device as serialized view models (XML) to the
    /// file named by the /ctc setting.
    /// </summary>
    public class RalreLorClientSerializeViewmodelsActivity : WorkflowActivity
    {
        public RalreLorClientSerializeViewmodelsActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.CityTouchClientSerializeViewModelData;

        protected override void RunActivity()
        {
            if (string.IsNullOrEmpty(Storage.CityTouchClientSerializedViewmodelsLocation))
            {
                Succeed();
                return;
            }

            try
            {
                new SerializedFeatureItemDataXmlExporter().Export(GetSerializedFeatureItems(Storage.WriteDevice), Storage.CityTouchClientSerializedViewmodelsLocation);
            }
            catch (Exception e)
            {
                Fail(Step.CityTouchClientSerializationError, ExitCode.ErrorCreatingCityTouchClientSerializedViewmodelFile, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.CityTouchClientSerializeViewmodelsActivity_SerializationError), e.Message));
                return;
            }

            Succeed();
        }
    }

    /// <summary>
    /// Writes the ECO factory-link input file of the configured device (its settings as CSV, named by
    /// its identifier) into the output folder of the workflow file.
    /// </summary>
    public class EcoFactorylinkInputExporterActivity : WorkflowActivity
    {
        public EcoFactorylinkInputExporterActivity(WorkflowStorage storage, bool waitForUserInput) : base(storage, waitForUserInput) { }

        protected override Step ActivityStep => Step.EcoFactorylinkStartGeneratingExportData;

        protected override void RunActivity()
        {
            if (!Storage.EcoFactoryLinkEnabled)
            {
                Succeed();
                return;
            }

            try
            {
                var id = GetDeviceIdentifier(Storage.WriteDevice);
                var name = string.IsNullOrEmpty(id) ? DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") : id;
                new SerializedFeatureItemDataCsvExporter().Export(GetSerializedFeatureItems(Storage.WriteDevice), Path.Combine(Storage.EcoFactoryLinkOutputLocation, name));
            }
            catch (Exception e)
            {
                Fail(Step.EcoFactorylinkExportingDataFailed, ExitCode.ErrorCreatingFactorylinkExportFile, string.Format(Languages.Languages.PrefixWithErrorNumber(Languages.Resources.ComponentStrings.EcoFactorylinkInputExporterActivity_ErrorCreatingExportFile), e.Message));
                return;
            }

            Succeed();
        }
    }
}
