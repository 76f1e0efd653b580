/*
 * Results of a license genuineness check, as returned by IPrivilegesAdapter.IsLicenseGenuine: Ok
 * is 0, and later members count upward.
 */
namespace PrivilegesWrapper
{
    internal enum LicenseGenuineResult
    {
        Ok,
        Unknown,
        Failed,
        InvalidProductKey,
        ProductNeedsToBeActivated,
        ConnectionToTheServerFailed,
        AlreadyActivatedAndMaxReached,
        KeyRevoked,
        GuidDoesNotMatch,
        TurboActivateDatFailedToLoad,
        ActivationExpired,
        Reactivate,
        HardwareIdGenerationFailed,
        BufferToSmall,
        Permission,
        FlagsPassedInvalid,
        VirtualMachineNotAllowed,
        ExtraDataToLong,
        InvalidArgs,
        KeyForTurbofloatNotTurboactivate,
        ConnectionToTheServerFailedWaitFiveHours,
        TrialIsCorrupted,
        TrialExtentionAlreadyUsed,
        AndroidInitialisationNotDone,
        /// <summary>
        /// These three are negative, so they never clash with the implicit values;
        /// ValidationDays0Left is -3, not 0.
        /// </summary>
        ValidationDays1Left = -1,
        ValidationDays2Left = -2,
        ValidationDays0Left = -3
    }
}
