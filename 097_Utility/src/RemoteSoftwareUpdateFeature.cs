/*
 * Exposes the remote software update feature's id, long and short names, and further named entries
 * as string properties. Each getter passes one Code member to Code.Decrypt on every read. No
 * result is cached, so repeated reads repeat the work, and a caller that uses a value in a loop
 * can keep it in a local. The class adds no state of its own beyond what BaseFeatures provides.
 */
namespace Utility
{
    /// <summary>
    /// Each property is independent of the others, and reading one never changes what another
    /// returns.
    /// </summary>
    public class RemoteSoftwareUpdateFeature : BaseFeatures, IFeatures
    {
        //Features
        public string FeatureId => Code.Decrypt(Code.RemoteSoftwareUpdateFeature);
        public string LongName => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureLongName);
        public string ShortName => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureShortName);
        public string UpdateParameters => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureUpdateParameters);
        public string VerifySwImageCommand => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureVerifySwImageCommand);
        public string StatusRegister => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureStatusRegister);
        public string TransferFile => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureTransferFile);
        public string TransferPacket => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureTransferPacket);
        public string UpdateStatus => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureUpdateStatus);
        public string SwitchToNewImage => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureSwitchToNewImage);
        public string PacketSize => Code.Decrypt(Code.RemoteSoftwareUpdateFeaturePacketSize);
        public string WaitTimeBetweenPackets => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureWaitTimeBetweenPackets);
        public string WaitTimeAfterSwitch => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureWaitTimeAfterSwitch);
        /// <summary>
        /// From here to the end, the source members carry a ParameterNames segment in their names.
        /// The entries above do not.
        /// </summary>
        public string UuType => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesUuType);
        public string ProductId => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesProductId);
        public string HwVersion => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesHwVersion);
        public string SwVersion => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesSwVersion);
        public string Status => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesStatus);
        public string LastPerformedCommand => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesLastPerformedCommand);
        public string FileId => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesFileId);
        public string NumberOfPackets => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesNumberOfPackets);
        public string PacketId => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesPacketId);
        public string Crc => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesCrc);
        public string Data => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesData);
        public string FileTransferComplete => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesFileTransferComplete);
        public string PacketStatusBytes => Code.Decrypt(Code.RemoteSoftwareUpdateFeatureParameterNamesPacketStatusBytes);
    }
}
