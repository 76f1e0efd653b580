/*
 * Names every state a workflow can report, with normal progress steps usually followed by the
 * error states that can end them. Because values are implicit and a few names are aliases, the
 * numeric value of a member depends on its position and may be shared by two names.
 */
namespace WorkflowDataHandler
{
    /// <summary>
    /// Members without an initializer take the previous value plus one, starting at zero, so
    /// inserting or reordering a member shifts the value of every member below it and changes any
    /// stored or compared integer form.
    /// </summary>
    public enum Step
    {
        /// <summary>
        /// Being first, Unknown gets value 0, which is also the value of default(Step) and of any
        /// Step field never assigned.
        /// </summary>
        Unknown,
        /// <summary>
        /// Stop is 1 and PrepareSystem is 2, and the count continues line by line from there, so
        /// WriteFeatureData ends up as 47 and WriteError as 48.
        /// </summary>
        Stop,
        PrepareSystem,
        SystemError,
        ConfigFileError,
        ProtocolSettings,
        EnterBatchSize,
        SelectFile,
        ReadFileContents,
        SingleShotSelectFile,
        FileError,
        LoadProjectFile,
        ProjectFileError,
        ValidateProjectFile,
        ProjectFileValidationError,
        WaitForConnectedDevice,
        WaitForDevicePresent,
        CheckIfDevicePresent,
        DeviceNotPresent,
        InitializingCommunication,
        IdentifyDevice,
        IdentificationErrorNoDevices,
        IdentificationErrorMultipleDevices,
        IdentificationErrorUnsupportedDevice,
        IdentificationCollisionOnShortAddress,
        IdentificationResettingAddresses,
        IdentificationDone,
        IdentificationSupportedDevicesOnly,
        ConvertingFeatureData,
        ConvertFeatureDataError,
        CheckIfFeaturesMatchFile,
        FeatureMismatchError,
        DeviceInfoMismatchError,
        ValidateFeatureCompleteness,
        InvalidOverrideConfiguration,
        SettingAccessLevel,
        ResettingAccessLevel,
        HandleOwp,
        OwpPasswordError,
        CombinedFeatureError,
        StartingTraceabilitySession,
        TraceabilitySessionFailed,
        SetFeatureWriteFlags,
        SetFeatureWriteFlagsErrorRecoveringError,
        SetFeatureWriteFlagsMultiOneDirtyBitsInvalid,
        SetFeatureWriteFlagsConnectionError,
        SetFeatureWriteFlagsCommunicationError,
        WriteFeatureData,
        WriteError,
        FeatureDataDoesNotMatchTheDevice,
        DoneAndConnectNextDevice,
        DoneAndWaitForDeviceLeave,
        RunSchedule,

        ErrorWhileExecutingSchedule,
        ResetShortAddress,
        DaliFactoryNew,
        FinalizingCommunication,
        FinalizingCommunicationError,
        DataLogging,
        DataLoggingError,

        AddSpecificLabelData,
        FinishBatch,
        GenerateAndExportLabelData,
        GenerateLabelDataError,
        ExportLabelDataError,

        ReadFeatureData,
        ReadError,

        CityTouchClientSerializeViewModelData,
        CityTouchClientSerializationError,

        EcoFactorylinkExportingDataFailed,
        EcoFactorylinkStartGeneratingExportData,

        DatabaseError,
        GetDeviceProperties,

        UniqueIdCheck,
        UniqueIdCheckFailure,
        PolicyError,

        GenerateLabelImage,
        LabelCreationError,

        ValidateDirectPrinter,
        PrinterError,
        Printing,
        PrintingError,

        CheckIfDevicesAreTheSame,
        DevicesNotMatchingError,

        VerifyFeatureData,
        VerifyError,
        LogDeviceProperties,

        LoadScheduleFile,
        ScheduleFileError,
        SingleShotFileError,
        CheckValues,
        InifiniteLoopSchedule,
        InifiniteLoopSingleShot,
        ChooseUserAction,

        ReadAocValue,
        ReadingValueDone,
        ReadAocError,

        WaitForDeviceToStart,
        WaitForDeviceToRead,
        DoneAndWaitForDeviceToStart,

        CreateAocFeature,
        AocCreationError,

        CreateMinDimLevel1To10VFeature,
        MinDimLevel1To10VCreationError,

        MultiOneBasicStop,
        MultipleSupportedInterfacesConnected,
        NoSupportedInterfaceConnected,

        InitializingFeatures,
        NoFeaturesToInitialize,

        ReadMinDimLevel1To10V,
        ReadMinDimLevel1To10VError,
        ReadingMinDimLevel1To10VDone,

        DetermineFeaturesToRead,
        DetermineFeaturesToReadError,

        SelectDefaultPrinter,
        SelectDefaultPrinterError,

        /// <summary>
        /// This is the last implicitly numbered member, so a new step added here keeps every
        /// existing value unchanged.
        /// </summary>
        AssignConfigurationResult,

        /// <summary>
        /// The aliases reuse existing values, so Initialization equals PrepareSystem (2), a switch
        /// cannot list both names as cases, and ToString may return either name; an implicit member
        /// placed after them would take WriteFeatureData plus one, which is WriteError's 48.
        /// </summary>
        Initialization = PrepareSystem,
        WaitingToRead = WaitForDeviceToRead,
        MultiOneBasic_Write = WriteFeatureData
    }
}
