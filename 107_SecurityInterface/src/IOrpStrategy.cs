using System;
using NetworkLayout;
using Utility;
using DeviceLayerInterface;

namespace SecurityInterface
{
    /// <summary>
    /// OEM read protection strategy: the members of <see cref="OrpStrategy"/>.
    /// </summary>
    public interface IOrpStrategy
    {
        event EventHandler<OemProtectionEventArgs> PasswordSet;

        bool UserNeedToPresentPassword(ApplicationProfile profile);

        void SetPassword(byte accessLevelId, byte[] password, ApplicationProfile profile, NetworkNode node);

        void SetPassword(AccessLevel accessLevel, NetworkNode node);
    }
}
