/*
 * Base for password-verification strategies: subclasses verify a password given as bytes or as a
 * string and implement EndCommunication, then report the outcome by calling
 * InvokePasswordVerified, which raises PasswordVerified for subscribers.
 */
using System;
using NetworkLayout;
using CommLayer;
using Utility;
using DeviceLayerInterface;

namespace SecurityInterface
{
    public abstract class OwpStrategy
    {
        public abstract void VerifyPassword(byte[] password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node);

        public abstract void VerifyPassword(string password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node);

        public abstract void EndCommunication(ICommunicationManager commManager, IDeviceLayer devLayer);

        public event EventHandler<OemProtectionEventArgs> PasswordVerified;

        protected void InvokePasswordVerified(OemProtectionStatus result, string message)
        {
            EventHandler<OemProtectionEventArgs> handler = PasswordVerified;
            // With no subscribers the result is dropped silently; the local copy guards against
            // the event being cleared between the check and the call.
            if (handler != null)
                handler(this, new OemProtectionEventArgs(result, message));
        }
    }
}
