using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeDefaults;

/// <summary>
/// Every path returns the 1_0 scene defaults, whatever the type or firmware version.
/// </summary>
internal class ActiLumeSceneDefaultsFactory : ActiLumeWiredDefaultsFactory2
{
	/// <summary>
	/// Gets default values for Actilume's firmware version.
	/// </summary>
	/// <param name="typeName">Base device type name.</param>
	/// <param name="firmwareVersion">Device's 5-digit firmware version.</param>
	/// <returns>Default values for device's firmware.</returns>
	internal static IActiLumeSceneDeviceSpecificDefaults GetDefaults(string typeName, string firmwareVersion)
	{
		// Parsing happens before the type check, so a malformed version string affects every
		// device type.
		VersionParser.ParseVersion(firmwareVersion, out int major, out int minor);
		return IsDaliPhilipsDevice(typeName)
			? GetSceneDefaultsSplit(major, minor)
			: new ActiLumeSceneDaliPhilipsDefaults_1_0();
	}

	/// <summary>
	/// Gets default values for Actilume's firmware version.
	/// </summary>
	/// <param name="firmwareVersionMajor">Major part of device's firmware version.</param>
	/// <param name="firmwareVersionMinor">Minor part of device's firmware version.</param>
	/// <returns>Default values for device's firmware.</returns>
	private static IActiLumeSceneDeviceSpecificDefaults GetSceneDefaultsSplit(int firmwareVersionMajor, int firmwareVersionMinor)
	{
		// Both branches return the same class, so the major version has no effect.
		if (firmwareVersionMajor == 2)
		{
			return new ActiLumeSceneDaliPhilipsDefaults_1_0();
		}

		return new ActiLumeSceneDaliPhilipsDefaults_1_0();
	}
}
