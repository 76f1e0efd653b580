/*
 * Maps each workflow step to a newly created wizard page with a single switch. Every page gets the
 * WorkflowStorage held by the factory, and only the single-shot file picker gets the file-system
 * service. Some steps share a page class, and any step without a case falls back to DefaultView,
 * so GetView always returns a page.
 */
using WorkflowActivities.Storage;

namespace MultiOneWorkflowGUI.Services.Views
{
    internal class WizardPageViewFactory
    {
        private readonly WorkflowStorage _storage;
        /// <summary>
        /// Kept only for SingleShotOpenFileView.
        /// </summary>
        private readonly IFileSystemService _fileSystemService;

        internal WizardPageViewFactory(WorkflowStorage storage, IFileSystemService fileSystemService)
        {
            _storage = storage;
            _fileSystemService = fileSystemService;
        }

        /// <summary>
        /// Returns a new view on every call, even for a repeated step. guiMessage defaults to null
        /// and is passed on only for CombinedFeatureError.
        /// </summary>
        internal WizardPageBaseView GetView(WorkflowDataHandler.Step step, string guiMessage = null)
        {
            switch (step)
            {
                // Page that offers only Exit and hides every surrounding control.
                case WorkflowDataHandler.Step.SystemError:
                    return new SystemErrorView(_storage);
                case WorkflowDataHandler.Step.GenerateAndExportLabelData:
                    return new GeneratingExportingLabelDataView(_storage);
                // Failures in generating or exporting label data share one page.
                case WorkflowDataHandler.Step.GenerateLabelDataError:
                case WorkflowDataHandler.Step.ExportLabelDataError:
                    return new GenericLabelDataErrorView(_storage);
                case WorkflowDataHandler.Step.ConfigFileError:
                    return new ConfigFileErrorView(_storage);
                // Prompt with an OK button bound to DeviceConnectedCommand.
                case WorkflowDataHandler.Step.WaitForConnectedDevice:
                    return new WaitForConnectedDeviceView(_storage);
                case WorkflowDataHandler.Step.IdentifyDevice:
                    return new IdentifyingDeviceView(_storage);
                // Each identification failure has its own page. The no-devices and
                // unsupported-device pages map Storage.GuiMessage through the error-code mapper,
                // while the multiple-devices page shows a fixed message.
                case WorkflowDataHandler.Step.IdentificationErrorNoDevices:
                    return new IdentificationErrorNoDevicesView(_storage);
                case WorkflowDataHandler.Step.IdentificationErrorUnsupportedDevice:
                    return new IdentificationUnsupportedDeviceView(_storage);
                case WorkflowDataHandler.Step.IdentificationErrorMultipleDevices:
                    return new IdentificationErrorMultipleDevicesView(_storage);
                case WorkflowDataHandler.Step.IdentificationCollisionOnShortAddress:
                    return new IdentificationCollisionOnShortAddressView(_storage);
                // Status page that hides both the progress bar and the file location.
                case WorkflowDataHandler.Step.IdentificationResettingAddresses:
                    return new IdentificationResettingAddressesView(_storage);
                case WorkflowDataHandler.Step.ConvertFeatureDataError:
                    return new ConvertFeatureDataErrorView(_storage);
                case WorkflowDataHandler.Step.InvalidOverrideConfiguration:
                    return new OverrideConfigurationErrorView(_storage);
                // Offers both Retry and Skip.
                case WorkflowDataHandler.Step.TraceabilitySessionFailed:
                    return new TraceabilityErrorView(_storage);
                case WorkflowDataHandler.Step.WriteFeatureData:
                    return new WriteFeatureDataView(_storage);
                case WorkflowDataHandler.Step.FinalizingCommunicationError:
                    return new FinalizingCommunicationErrorView(_storage);
                // Numbered write-failure message with Retry and Skip.
                case WorkflowDataHandler.Step.WriteError:
                    return new WriteErrorView(_storage);
                case WorkflowDataHandler.Step.FeatureDataDoesNotMatchTheDevice:
                    return new FeatureDataDoesNotMatchDeviceView(_storage);
                case WorkflowDataHandler.Step.DoneAndConnectNextDevice:
                    return new DoneAndConnectNextDeviceView(_storage);
                case WorkflowDataHandler.Step.FileError:
                    return new FileErrorView(_storage);
                case WorkflowDataHandler.Step.FeatureMismatchError:
                    return new FeatureMismatchErrorView(_storage);
                case WorkflowDataHandler.Step.DeviceInfoMismatchError:
                    return new DeviceInfoMismatchErrorView(_storage);
                case WorkflowDataHandler.Step.OwpPasswordError:
                    return new OwpPasswordFailureView(_storage);
                // The only case that forwards guiMessage; every other step drops it.
                case WorkflowDataHandler.Step.CombinedFeatureError:
                    return new CombinedFeatureFailureView(_storage, guiMessage);
                case WorkflowDataHandler.Step.DoneAndWaitForDeviceLeave:
                    return new DoneAndWaitForDeviceLeaveView(_storage);
                // Plain waiting page with no buttons.
                case WorkflowDataHandler.Step.WaitForDevicePresent:
                    return new WaitForDevicePresentView(_storage);
                case WorkflowDataHandler.Step.EnterBatchSize:
                    return new EnterBatchSizeView(_storage);
                case WorkflowDataHandler.Step.AddSpecificLabelData:
                    return new AddSpecificLabelDataView(_storage);
                case WorkflowDataHandler.Step.FinishBatch:
                    return new FinishBatchView(_storage);
                case WorkflowDataHandler.Step.DatabaseError:
                    return new DatabaseErrorView(_storage);
                case WorkflowDataHandler.Step.LabelCreationError:
                    return new LabelModuleErrorView(_storage);
                case WorkflowDataHandler.Step.ReadFeatureData:
                    return new ReadFeatureDataView(_storage);
                case WorkflowDataHandler.Step.ScheduleFileError:
                // Single-shot runs have their own page.
                    return new SchedulerErrorView(_storage);
                // Shows Storage.GuiMessage verbatim, with no buttons of its own.
                case WorkflowDataHandler.Step.SingleShotFileError:
                    return new SingleShotSchedulerErrorView(_storage);
                case WorkflowDataHandler.Step.ErrorWhileExecutingSchedule:
                    return new ExecuteSchedulerErrorView(_storage);
                case WorkflowDataHandler.Step.RunSchedule:
                    return new RunSchedulerView(_storage);
                case WorkflowDataHandler.Step.ReadError:
                    return new ReadErrorView(_storage);
                case WorkflowDataHandler.Step.EcoFactorylinkExportingDataFailed:
                    return new EcoFactoryLinkErrorView(_storage);
                // Shows Storage.GuiMessage verbatim with a Retry button.
                case WorkflowDataHandler.Step.UniqueIdCheckFailure:
                    return new UniqueDeviceIdCheckErrorView(_storage);
                case WorkflowDataHandler.Step.DeviceNotPresent:
                    return new CheckDevicePresentErrorView(_storage);
                // Offers Skip only.
                case WorkflowDataHandler.Step.SetFeatureWriteFlagsMultiOneDirtyBitsInvalid:
                    return new SetFeatureWriteFlagsMultiOneDirtyBitsInvalidView(_storage);
                case WorkflowDataHandler.Step.DataLoggingError:
                    return new DataLoggingErrorView(_storage);
                // Constructing this view clears Storage.FileLocation and
                // Storage.SingleShotSchedulerFileLocation at once, before the page is shown.
                case WorkflowDataHandler.Step.SingleShotSelectFile:
                    return new SingleShotOpenFileView(_storage, _fileSystemService);
                case WorkflowDataHandler.Step.NoSupportedInterfaceConnected:
                    return new ConnectionErrorView(_storage);
                case WorkflowDataHandler.Step.PolicyError:
                    return new PolicyErrorView(_storage);
                // Printer and printing failures share one page.
                case WorkflowDataHandler.Step.PrinterError:
                case WorkflowDataHandler.Step.PrintingError:
                    return new PrintingErrorView(_storage);
                case WorkflowDataHandler.Step.DevicesNotMatchingError:
                    return new DeviceComparisonErrorView(_storage);
                // Verification status page that hides cancel batch.
                case WorkflowDataHandler.Step.VerifyFeatureData:
                    return new VerifyFeatureDataView(_storage);
                // Numbered verification-failure message with Retry and Skip, built like the
                // write-error page.
                case WorkflowDataHandler.Step.VerifyError:
                    return new VerifyErrorView(_storage);
                case WorkflowDataHandler.Step.ProjectFileError:
                // Opening and validating the project file use the project file error page.
                case WorkflowDataHandler.Step.ProjectFileValidationError:
                    return new ProjectFileErrorView(_storage);
                // Any other step value lands here instead of throwing.
                default:
                    return new DefaultView(_storage);
            }
        }
    }
}
