using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeDefaults;

/// <summary>
/// Every path returns the 1_0 general defaults, so neither type nor firmware changes the values
/// today.
/// </summary>
internal class ActiLumeGeneralDefaultsFactory : ActiLumeWiredDefaultsFactory2
{
	/// <summary>
	/// Gets default values for Actilume's firmware version.
	/// </summary>
	/// <param name="typeName">Base device type name.</param>
	/// <param name="firmwareVersion">Device's 5-digit firmware version.</param>
	/// <returns>Default values for device's firmware.</returns>
	internal static IActiLumeGeneralDeviceSpecificDefaults GetDefaults(string typeName, string firmwareVersion)
	{
		// Parsing happens before the type check, so a malformed version string affects every
		// device type.
		VersionParser.ParseVersion(firmwareVersion, out int major, out int minor);
		return IsDaliPhilipsDevice(typeName)
			? GetGeneralDefaultsSplit(major, minor)
			: new ActiLumeGeneralDaliPhilipsDefaults_1_0();
	}

	/// <summary>
	/// Gets default values for Actilume's firmware version.
	/// </summary>
	/// <param name="firmwareVersionMajor">Major part of device's firmware version.</param>
	/// <param name="firmwareVersionMinor">Minor part of device's firmware version.</param>
	/// <returns>Default values for device's firmware.</returns>
	private static IActiLumeGeneralDeviceSpecificDefaults GetGeneralDefaultsSplit(int firmwareVersionMajor, int firmwareVersionMinor)
	{
		// Both branches return the same class, so the major version has no effect.
		if (firmwareVersionMajor == 2)
		{
			return new ActiLumeGeneralDaliPhilipsDefaults_1_0();
		}

		return new ActiLumeGeneralDaliPhilipsDefaults_1_0();
	}
}
