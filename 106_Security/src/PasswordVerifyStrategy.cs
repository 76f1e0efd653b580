using System.Text;
using CapabilitiesModule;
using CommLayer;
using ConversionWrapper;
using DeviceLayerInterface;
using NetworkLayout;
using Security;
using SecurityInterface;
using Utility;
using AccessLevel = DeviceLayerInterface.AccessLevel;

// ReSharper disable once CheckNamespace
internal class PasswordVerifyStrategy : OwpStrategy
{
    /// <summary>
    /// Livia uses id 0x0A here, while every other profile uses 0x0C.
    /// </summary>
    private const byte ZENTEVIK_ACCESS_LEVEL_ID = 0x0A;
    private const byte OEM_ACCESS_LEVEL_ID = 0x0C;
    /// <summary>
    /// The access level set by EndCommunication to return the device to the not-logged-in state.
    /// </summary>
    private const byte NOT_LOGGED_IN_ACCESS_LEVEL_ID = 0xFF;

    private static readonly byte[] _readManufacturerPassword =
        Encoding.ASCII.GetBytes("MANUFACTURER_PASSWORD_PLACEHOLDER");

    private static readonly byte[] _notLoggedInPassword = new byte[]
        { (byte)'n', (byte)'o', (byte)'t', (byte)'_', (byte)'l', (byte)'o', (byte)'g', (byte)'g', (byte)'e', (byte)'d', (byte)'_', (byte)'i', (byte)'n' };

    public override void VerifyPassword(byte[] password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node)
    {
        var accessLevelId = OEM_ACCESS_LEVEL_ID;

        // For Livia, the caller's password is always replaced, so a null argument never reaches
        // the null check.
        switch (profile)
        {
            case ApplicationProfile.ZENTEVIK_Livia:
            {
                // try to verify manufacturing password
                accessLevelId = ZENTEVIK_ACCESS_LEVEL_ID;
                password = _readManufacturerPassword;
                break;
            }
        }


        // Unlike OemAccessStrategy, a null password is not reported. The not-logged-in credentials
        // are sent to the device instead.
        if (password == null)
            password = _notLoggedInPassword;

        var extendedAccessLevelPassword = new ExtendedAccessLevelPassword(password);
        var accessLevel = new AccessLevel(accessLevelId,
            Strings.OPTIMIZATION_ACCESS_LEVEL_NAME,
            extendedAccessLevelPassword,
            false);
        // Attached before the call so an event raised during it is still handled, and removed on
        // first delivery.
        AccessControl.AccessLevelSet += offAccessControl_AccessLevelSet;
        AccessControl.SetCustomAccessLevel(accessLevel, node);
    }

    public override void VerifyPassword(string password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node)
    {
        byte[] passwordB = null;

        // Both null and empty strings become a null byte array, which then takes the not-logged-in
        // path.
        if (!string.IsNullOrEmpty(password))
            passwordB = ConversionDllWrapper.DeConvert(password);
        VerifyPassword(passwordB, profile, commManager, setPassword, node);
    }

    public override void EndCommunication(ICommunicationManager commManager, IDeviceLayer devLayer)
    {
        // Logout reuses the same handler, so its completion is reported through PasswordVerified
        // with Verified status.
        var extendedAccessLevelPassword = new ExtendedAccessLevelPassword(_notLoggedInPassword);
        var accessLevel = new AccessLevel(NOT_LOGGED_IN_ACCESS_LEVEL_ID,
            Strings.NOT_LOGGED_IN_ACCESS_LEVEL_NAME,
            extendedAccessLevelPassword,
            false);

        AccessControl.AccessLevelSet += offAccessControl_AccessLevelSet;
        AccessControl.SetCustomAccessLevel(accessLevel, devLayer.SelectedDevice.Node);
    }

    private void offAccessControl_AccessLevelSet(object sender, AccessLevelSetEventArgs e)
    {
        AccessControl.AccessLevelSet -= offAccessControl_AccessLevelSet;
        InvokePasswordVerified(OemProtectionStatus.Verified, string.Empty);
    }
}
