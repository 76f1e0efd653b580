using MultiOneWorkflowGUI.Services.Views.SpecificViews;
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    /// <summary>
    /// Maps each workflow step to a new page view; a new page object is created on every call.
    /// </summary>
    internal class WizardPageViewFactory
    {
        private readonly WorkflowStorage _storage;
        private readonly IFileSystemService _fileSystemService;

        internal WizardPageViewFactory(WorkflowStorage storage, IFileSystemService fileSystemService)
        {
            _storage = storage;
            _fileSystemService = fileSystemService;
        }

        /// <summary>
        /// guiMessage is used only for the combined feature injection error; every other page reads
        /// its text from storage.
        /// </summary>
        internal WizardPageBaseView GetView(WorkflowDataHandler.Step step, string guiMessage = null)
        {
            switch (step)
            {
                case WorkflowDataHandler.Step.SystemError:
                    return new SystemErrorView(_storage);
                case WorkflowDataHandler.Step.GeneratingExportingLabelData:
                    return new GeneratingExportingLabelDataView(_storage);
                // Several steps share one page when they need the same text and buttons, for
                // example both label data errors.
                case WorkflowDataHandler.Step.CreateLabelDataError:
                case WorkflowDataHandler.Step.ExportLabelDataError:
                    return new GenericLabelDataErrorView(_storage);
                case WorkflowDataHandler.Step.ReadConfigXmlError:
                    return new ConfigFileErrorView(_storage);
                case WorkflowDataHandler.Step.WaitForConnectedDevice:
                    return new WaitForConnectedDeviceView(_storage);
                case WorkflowDataHandler.Step.Identify:
                // Identifying before a write shows the same page as the first identification.
                case WorkflowDataHandler.Step.IdentifyPreWrite:
                    return new IdentifyingDeviceView(_storage);
                case WorkflowDataHandler.Step.WaitForConnectedDeviceErrorNoDevices:
                    return new IdentificationErrorNoDevicesView(_storage);
                case WorkflowDataHandler.Step.WaitForConnectedDeviceErrorNotSupportedDeviceType:
                // Unsupported device type is reported on the same page whether it was found while
                // waiting for a device or before writing.
                case WorkflowDataHandler.Step.IdentifyPreWriteErrorNotSupportedDeviceType:
                    return new IdentificationUnsupportedDeviceView(_storage);
                case WorkflowDataHandler.Step.WaitForConnectedDeviceErrorMultipleDevices:
                    return new IdentificationErrorMultipleDevicesView(_storage);
                case WorkflowDataHandler.Step.SetShortAddressErrorCollision:
                    return new IdentificationCollisionOnShortAddressView(_storage);
                case WorkflowDataHandler.Step.ResetAllShortAddresses:
                    return new IdentificationResettingAddressesView(_storage);
                // The ConvertFeatureData step is shown with the ConvertFeatureDataErrorView page.
                case WorkflowDataHandler.Step.ConvertFeatureData:
                    return new ConvertFeatureDataErrorView(_storage);
                case WorkflowDataHandler.Step.OverrideConfigXmlError:
                    return new OverrideConfigurationErrorView(_storage);
                case WorkflowDataHandler.Step.TraceabilityError:
                    return new TraceabilityErrorView(_storage);
                case WorkflowDataHandler.Step.WriteFeatures:
                // The comparison after a write stays on the write page, so the operator sees a
                // single write phase.
                case WorkflowDataHandler.Step.ComparePostWriteDeviceContent:
                    return new WriteFeatureDataView(_storage);
                case WorkflowDataHandler.Step.FinalizingCommunicationError:
                    return new FinalizingCommunicationErrorView(_storage);
                case WorkflowDataHandler.Step.WriteError:
                    return new WriteErrorView(_storage);
                case WorkflowDataHandler.Step.FeatureDataDoesNotMatchWithDevice:
                    return new FeatureDataDoesNotMatchDeviceView(_storage);
                case WorkflowDataHandler.Step.DoneAndConnectNextDevice:
                    return new DoneAndConnectNextDeviceView(_storage);
                case WorkflowDataHandler.Step.FeatureFileError:
                    return new FileErrorView(_storage);
                case WorkflowDataHandler.Step.FeatureStorageMismatchError:
                    return new FeatureMismatchErrorView(_storage);
                case WorkflowDataHandler.Step.FeaturesInjectionDuringPresentationError:
                    return new DeviceInfoMismatchErrorView(_storage);
                case WorkflowDataHandler.Step.PasswordError:
                    return new OwpPasswordFailureView(_storage);
                case WorkflowDataHandler.Step.CombinedFeatureInjectionError:
                    return new CombinedFeatureFailureView(_storage, guiMessage);
                case WorkflowDataHandler.Step.DoneAndWaitForDeviceLeave:
                    return new DoneAndWaitForDeviceLeaveView(_storage);
                case WorkflowDataHandler.Step.WaitForDevicePresent:
                    return new WaitForDevicePresentView(_storage);
                case WorkflowDataHandler.Step.EnterBatchSize:
                    return new EnterBatchSizeView(_storage);
                case WorkflowDataHandler.Step.ExportLabelDataComplete:
                    return new AddSpecificLabelDataView(_storage);
                case WorkflowDataHandler.Step.FinishBatch:
                    return new FinishBatchView(_storage);
                case WorkflowDataHandler.Step.ERPError:
                    return new DatabaseErrorView(_storage);
                case WorkflowDataHandler.Step.LabelModuleError:
                    return new LabelModuleErrorView(_storage);
                case WorkflowDataHandler.Step.ReadFeatures:
                    return new ReadFeatureDataView(_storage);
                case WorkflowDataHandler.Step.SchedulerStatusError:
                // Reconnecting status errors use the same page as the other status errors;
                // single-shot runs have their own page.
                case WorkflowDataHandler.Step.SchedulerReconnectingStatusError:
                    return new SchedulerErrorView(_storage);
                case WorkflowDataHandler.Step.SchedulerSingleShotStatusError:
                case WorkflowDataHandler.Step.SchedulerSingleShotReconnectingStatusError:
                    return new SingleShotSchedulerErrorView(_storage);
                case WorkflowDataHandler.Step.SchedulerError:
                    return new ExecuteSchedulerErrorView(_storage);
                case WorkflowDataHandler.Step.ExecuteScheduler:
                // Starting the scheduler and every status poll show the same running page.
                case WorkflowDataHandler.Step.SchedulerStatus:
                case WorkflowDataHandler.Step.SchedulerSingleShotStatus:
                    return new RunSchedulerView(_storage);
                case WorkflowDataHandler.Step.ReadError:
                    return new ReadErrorView(_storage);
                case WorkflowDataHandler.Step.ESHLinkError:
                    return new EcoFactoryLinkErrorView(_storage);
                case WorkflowDataHandler.Step.UniqueDeviceIdCheckError:
                    return new UniqueDeviceIdCheckErrorView(_storage);
                case WorkflowDataHandler.Step.CheckDevicePresentError:
                    return new CheckDevicePresentErrorView(_storage);
                case WorkflowDataHandler.Step.SetFeatureWriteFlagsMultiOne_DirtyBits_Invalid_AskUser:
                // The OTA-mode variant uses the same invalid dirty bits page.
                case WorkflowDataHandler.Step.SetFeatureWriteFlagsMultiOne_DirtyBits_Invalid_AskUserInOtaMode:
                    return new SetFeatureWriteFlagsMultiOneDirtyBitsInvalidView(_storage);
                case WorkflowDataHandler.Step.DataLoggingError:
                    return new DataLoggingErrorView(_storage);
                case WorkflowDataHandler.Step.OpenSingleFile:
                    return new SingleShotOpenFileView(_storage, _fileSystemService);
                case WorkflowDataHandler.Step.ConnectLastDeviceErrorNotSupportedDeviceType:
                    return new ConnectionErrorView(_storage);
                case WorkflowDataHandler.Step.PolicyError:
                    return new PolicyErrorView(_storage);
                case WorkflowDataHandler.Step.PrintLabel:
                // Both print steps use the printing error page.
                case WorkflowDataHandler.Step.PrintLabelLibrary:
                    return new PrintingErrorView(_storage);
                case WorkflowDataHandler.Step.CompareUidError:
                    return new DeviceComparisonErrorView(_storage);
                case WorkflowDataHandler.Step.VerifyFeatureData:
                    return new VerifyFeatureDataView(_storage);
                case WorkflowDataHandler.Step.VerifyError:
                    return new VerifyErrorView(_storage);
                case WorkflowDataHandler.Step.OpenFile:
                // OpenFile and OpenProjectFile use the project file error page.
                case WorkflowDataHandler.Step.OpenProjectFile:
                    return new ProjectFileErrorView(_storage);
                // Any step not listed falls back to DefaultView, so adding a step without a case
                // here gives no compile error.
                default:
                    return new DefaultView(_storage);
            }
        }
    }
}
