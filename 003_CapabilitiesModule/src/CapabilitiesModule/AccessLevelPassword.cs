/*
 * Defines event data that carries a network node, and two password types that differ only in the
 * fixed length they pass to AccessLevelPassword along with the same localized text.
 */
using System;
using DeviceLayerInterface;

namespace CapabilitiesModule
{
    public class AccessLevelSetEventArgs : EventArgs
    {
        public NetworkLayout.NetworkNode NetworkNode { get; set; }
    }

    public class SimpleAccessLevelPassword : AccessLevelPassword
    {

        /// <summary>
        /// Simple passwords pass 7 as their length, while the extended type passes 4.
        /// </summary>
        private const int PASSWORD_LENGTH = 7;
        public SimpleAccessLevelPassword(params byte[] password) : base(password, PASSWORD_LENGTH, Strings.LocalizedText1)
        {
        }
        public SimpleAccessLevelPassword(string password) : base(password, PASSWORD_LENGTH, Strings.LocalizedText1)
        {
        }
    }

    public class ExtendedAccessLevelPassword : AccessLevelPassword
    {
        private const int PASSWORD_LENGTH = 4;
        public ExtendedAccessLevelPassword(params byte[] password) : base(password, PASSWORD_LENGTH, Strings.LocalizedText1)
        {
        }
        public ExtendedAccessLevelPassword(string password) : base(password, PASSWORD_LENGTH, Strings.LocalizedText1)
        {
        }
    }
}
