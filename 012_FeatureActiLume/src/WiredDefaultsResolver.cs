/*
 * Picks the general defaults object for a wired device from its type name and firmware version.
 * Deriving from the factory base lets it call the protected IsDaliZentevikDevice test, and any
 * name that fails that test gets the 2_0 defaults.
 */
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults;

internal class WiredDefaultsResolver : ActiLumeWiredDefaultsFactory
{
    internal static IActiLumeWiredGeneralDeviceSpecificDefaults ResolveWiredGeneralDefaults(string typeName, string firmwareVersion)
    {
        VersionParser.ParseVersion(firmwareVersion, out var firmwareVersionMajor, out var firmwareVersionMinor);
        if (IsDaliZentevikDevice(typeName))
        {
            return GetDaliZentevikGeneralDefaults(firmwareVersionMajor, firmwareVersionMinor);
        }
        return new ActiLumeWiredGeneralDaliZentevikDefaults_2_0();
    }

    private static IActiLumeWiredGeneralDeviceSpecificDefaults GetDaliZentevikGeneralDefaults(int firmwareVersionMajor, int firmwareVersionMinor)
    {
        // The switch has only a default arm, so every major version yields the 2_0 defaults and
        // the minor number is never read.
        switch (firmwareVersionMajor)
        {
            default:
                return new ActiLumeWiredGeneralDaliZentevikDefaults_2_0();
        }
    }
}
