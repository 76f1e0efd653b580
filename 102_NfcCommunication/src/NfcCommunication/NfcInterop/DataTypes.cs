/*
 * Enumerations selecting the NFC reader type and reporting NFC operation outcomes.
 */
namespace NfcCommunication.NfcInterop
{
    public enum NfcReaderType
    {
        Feig,
        St,
        /// <summary>
        /// As the last member, EnumEnd equals 2, the count of reader types.
        /// </summary>
        EnumEnd
    }

    public enum NfcResult
    {
        Ok,
        CommunicationError,
        ProtocolError,
        SecurityError,
        DataError,
        ConnectionError,
        FirmwareMismatch,
        Unknown,
        NotInitialized
    }
}
