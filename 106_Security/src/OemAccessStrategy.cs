using System.Text;
using CapabilitiesModule;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using Security;
using SecurityInterface;
using Utility;
using AccessLevel = DeviceLayerInterface.AccessLevel;

// ReSharper disable once CheckNamespace
internal class OemAccessStrategy : OrpStrategy
{
    /// <summary>
    /// The OEM access level id used when the Livia profile replaces the caller's id.
    /// </summary>
    private const byte OEM_ACCESS_LEVEL_ID = 0x0A;

    private static readonly byte[] _readManufacturerPassword =
        Encoding.ASCII.GetBytes("MANUFACTURER_PASSWORD_PLACEHOLDER");

    /// <summary>
    /// The Livia profile skips the password prompt, because SetPassword substitutes its own
    /// credentials for that profile.
    /// </summary>
    public override bool UserNeedToPresentPassword(ApplicationProfile profile)
    {
        switch (profile)
        {
            case ApplicationProfile.ZENTEVIK_Livia:
                return false;
            default:
                return true;
        }
    }

    public override void SetPassword(byte accessLevelId, byte[] password, ApplicationProfile profile, NetworkNode node)
    {
        // For Livia, the caller's access level id and password are discarded. So the
        // blank-password branch below never runs for that profile.
        switch (profile)
        {
            case ApplicationProfile.ZENTEVIK_Livia:
            {
                // try to verify manufacturing password
                accessLevelId = OEM_ACCESS_LEVEL_ID;
                password = _readManufacturerPassword;
                break;
            }
        }

        // A null password reports a blank-password status without contacting the device, and no
        // event handler is attached.
        if (password == null)
        {
            InvokePasswordSet(OemProtectionStatus.VerifiedWithBlankPassword,
                Strings.LocalizedMessage6);
            return;
        }

        var extendedAccessLevelPassword =
            new ExtendedAccessLevelPassword(password);
        var accessLevel = new AccessLevel(accessLevelId,
            Strings.OEM_ACCESS_LEVEL_NAME,
            extendedAccessLevelPassword,
            false);

        // Subscribe before the call so an AccessLevelSet raised during SetCustomAccessLevel is not
        // missed.
        AccessControl.AccessLevelSet += offAccessControl_AccessLevelSet;
        AccessControl.SetCustomAccessLevel(accessLevel, node);
    }

    public override void SetPassword(AccessLevel accessLevel, NetworkNode node)
    {
        if (accessLevel.Password == null)
        {
            InvokePasswordSet(OemProtectionStatus.VerifiedWithBlankPassword,
                Strings.LocalizedMessage6);
            return;
        }

        AccessControl.AccessLevelSet += offAccessControl_AccessLevelSet;
        AccessControl.SetCustomAccessLevel(accessLevel, node);
    }

    private void offAccessControl_AccessLevelSet(object sender, AccessLevelSetEventArgs e)
    {
        // Detach on the first event so repeated SetPassword calls never leave stacked handlers
        // that report twice.
        AccessControl.AccessLevelSet -= offAccessControl_AccessLevelSet;
        InvokePasswordSet(OemProtectionStatus.Verified, string.Empty);
    }
}
