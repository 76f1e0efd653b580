/*
 * Base for password-setting strategies: subclasses decide whether a password is needed and
 * implement both SetPassword overloads, then report the outcome by calling InvokePasswordSet,
 * which raises PasswordSet for subscribers.
 */
using System;
using NetworkLayout;
using Utility;
using DeviceLayerInterface;

namespace SecurityInterface
{
    public abstract class OrpStrategy : IOrpStrategy
    {
        public abstract bool UserNeedToPresentPassword(ApplicationProfile profile);

        public abstract void SetPassword(byte accessLevelId, byte[] password, ApplicationProfile profile, NetworkNode node);

        public abstract void SetPassword(AccessLevel accessLevel, NetworkNode node);

        public event EventHandler<OemProtectionEventArgs> PasswordSet;

        protected void InvokePasswordSet(OemProtectionStatus result, string message)
        {
            // The local copy keeps the null check and the call on the same delegate even if
            // subscribers change concurrently.
            EventHandler<OemProtectionEventArgs> handler = PasswordSet;
            if (handler != null)
                handler(this, new OemProtectionEventArgs(result, message));
        }
    }
}
