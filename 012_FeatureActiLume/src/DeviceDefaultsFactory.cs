/*
 * Chooses the general-defaults object for a device from its llc string and firmware version. The
 * version is first split into major, minor and micro parts. The llc is then tested against three
 * alias checks in order, and the first match decides the class. Only the primary-alias case looks
 * at the version, and an llc that matches none of the checks falls back to the DALI Zentevik 4_1_2
 * defaults.
 */
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults;

internal class DeviceDefaultsFactory : StringMatchHelpers
{
    internal static IActiLumeWirelessGeneralDeviceSpecificDefaults SelectDefaults(string llc, string firmwareVersion)
    {
        VersionParser.ParseVersionParts(firmwareVersion, out var major, out var minor, out var micro);
        // Arms are tried top to bottom, so an llc that passes more than one alias check gets the
        // earliest arm.
        return llc switch
        {
            // DALI Zentevik
            _ when MatchesPrimaryAlias(llc) => SelectDaliZentevikDefaults(major, minor, micro),

            // OEM DALI
            _ when MatchesSecondaryAlias(llc) => new ActiLumeWirelessGeneralDaliOemDefaults_4_1_2(),

            // OEM 1-10V
            _ when MatchesTertiaryAlias(llc) => new ActiLumeWirelessGeneralOneToTenVZentevikDefaults_4_1_2(),
            _ => new ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_2()
        };
    }

    private static IActiLumeWirelessGeneralDeviceSpecificDefaults SelectDaliZentevikDefaults(int major, int minor, int micro)
    {
        // Only an exact match of all three parts yields 4_1_13; any other version, higher or
        // lower, gets 4_1_2.
        if (major == ConstantTable.arr(8) && minor == ConstantTable.arr(2) && micro == ConstantTable.arr(3))
        {
            return new ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_13();
        }

        return new ActiLumeWirelessGeneralDaliZentevikDefaults_4_1_2();
    }
}
