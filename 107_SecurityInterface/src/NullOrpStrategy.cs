/*
 * A password-setting strategy that does nothing: it never asks for a password, and both
 * SetPassword overloads ignore their arguments and raise PasswordSet with SUCCESS and an empty
 * message.
 */
using NetworkLayout;
using Utility;
using DeviceLayerInterface;

namespace SecurityInterface
{
    public class NullOrpStrategy : OrpStrategy
    {
        public override bool UserNeedToPresentPassword(ApplicationProfile profile)
        {
            return false;
        }

        public override void SetPassword(byte accessLevelId, byte[] password, ApplicationProfile profile, NetworkNode node)
        {
            InvokePasswordSet(OemProtectionStatus.SUCCESS, string.Empty);
        }

        public override void SetPassword(AccessLevel accessLevel, NetworkNode node)
        {
            InvokePasswordSet(OemProtectionStatus.SUCCESS, string.Empty);
        }
    }
}
