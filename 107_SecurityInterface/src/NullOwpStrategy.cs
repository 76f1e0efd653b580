/*
 * A password-verification strategy that does nothing: both VerifyPassword overloads ignore the
 * password, profile, communication manager and node, and raise PasswordVerified with SUCCESS and
 * an empty message, so any password counts as verified.
 */
using NetworkLayout;
using Utility;
using CommLayer;
using DeviceLayerInterface;

namespace SecurityInterface
{
    public class NullOwpStrategy : OwpStrategy
    {
        /// <summary>
        /// Left empty because this strategy starts no communication that would need ending.
        /// </summary>
        public override void EndCommunication(ICommunicationManager commManager, IDeviceLayer devLayer)
        {

        }

        public override void VerifyPassword(byte[] password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node)
        {
            InvokePasswordVerified(OemProtectionStatus.SUCCESS, string.Empty);
        }

        public override void VerifyPassword(string password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node)
        {
            InvokePasswordVerified(OemProtectionStatus.SUCCESS, string.Empty);
        }
    }
}
