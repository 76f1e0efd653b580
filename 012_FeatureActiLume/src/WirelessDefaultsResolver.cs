/*
 * Chooses the wireless mode defaults for a device. The type name is tested against three inherited
 * alias checks in turn, and the first match hands the parsed firmware major, minor and micro
 * numbers to a per-family helper. That helper picks a class by exact version equality. A name that
 * matches no alias gets the DaliZentevik 4_1_2 defaults.
 */
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWirelessDefaults;

internal class WirelessDefaultsResolver : StringMatchHelpers
{
    internal static IActiLumeWirelessModeDeviceSpecificDefaults ResolveWirelessDefaults(string typeName, string firmwareVersion)
    {
        VersionParser.ParseVersionParts(firmwareVersion, out var firmwareVersionMajor, out var firmwareVersionMinor, out var firmwareVersionMicro);
        // Order matters here: a name that passes more than one alias check takes the first branch
        // that tests true.
        if (MatchesPrimaryAlias(typeName))
        {
            return GetDaliZentevikModeDefaults(firmwareVersionMajor, firmwareVersionMinor, firmwareVersionMicro);
        }
        if (MatchesSecondaryAlias(typeName))
        {
            return GetDaliOemModeDefaults(firmwareVersionMajor, firmwareVersionMinor, firmwareVersionMicro);
        }
        if (MatchesTertiaryAlias(typeName))
        {
            return GetOneToTenVZentevikModeDefaults(firmwareVersionMajor, firmwareVersionMinor, firmwareVersionMicro);
        }
        return new ActiLumeWirelessModeDaliZentevikDefaults_4_1_2();
    }

    private static IActiLumeWirelessModeDeviceSpecificDefaults GetDaliZentevikModeDefaults(int firmwareVersionMajor, int firmwareVersionMinor, int firmwareVersionMicro)
    {
        // The test is equality on all three parts, not a range, so any other version, older or
        // newer, falls through to the 4_1_2 defaults.
        if (firmwareVersionMajor == ConstantTable.arr(8) && firmwareVersionMinor == ConstantTable.arr(2) && firmwareVersionMicro == ConstantTable.arr(3))
        {
            return new ActiLumeWirelessModeDaliZentevikDefaults_4_1_13();
        }
        return new ActiLumeWirelessModeDaliZentevikDefaults_4_1_2();
    }

    private static IActiLumeWirelessModeDeviceSpecificDefaults GetDaliOemModeDefaults(int firmwareVersionMajor, int firmwareVersionMinor, int firmwareVersionMicro)
    {
        // Both branches return the same OEM 4_1_2 class, so the firmware numbers do not change the
        // result.
        if (firmwareVersionMajor == ConstantTable.arr(8) && firmwareVersionMinor == ConstantTable.arr(2) && firmwareVersionMicro == ConstantTable.arr(4))
        {
            return new ActiLumeWirelessModeDaliOemDefaults_4_1_2();
        }
        return new ActiLumeWirelessModeDaliOemDefaults_4_1_2();
    }

    private static IActiLumeWirelessModeDeviceSpecificDefaults GetOneToTenVZentevikModeDefaults(int firmwareVersionMajor, int firmwareVersionMinor, int firmwareVersionMicro)
    {
        // As in the OEM helper, the version match and the fallback both build the same class.
        if (firmwareVersionMajor == ConstantTable.arr(8) && firmwareVersionMinor == ConstantTable.arr(2) && firmwareVersionMicro == ConstantTable.arr(4))
        {
            return new ActiLumeWirelessModeOneToTenVZentevikDefaults_4_1_2();
        }
        return new ActiLumeWirelessModeOneToTenVZentevikDefaults_4_1_2();
    }
}
