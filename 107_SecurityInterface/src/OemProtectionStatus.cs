namespace SecurityInterface
{
    /// <summary>
    /// Outcome of an OEM write/read protection operation. Spellings meaning the same outcome share
    /// one value: a verified password is a success, and an incorrect password is an invalid one.
    /// </summary>
    public enum OemProtectionStatus
    {
        Error = 0,
        Success,
        SUCCESS = Success,
        Verified = Success,
        InvalidPassword,
        PasswordIncorrect = InvalidPassword,
        NullOrInvalidPassword = InvalidPassword,
        VerifiedWithBlankPassword,
        ExceptionOccurred,
        NotSupported,
        Failed,
        Skip,
        UserAborted,
        DeviceIncompatible,
        NoOemWriteProtection,
        Locked,
        Unlocked,
        NotDetected = DeviceIncompatible
    }
}
