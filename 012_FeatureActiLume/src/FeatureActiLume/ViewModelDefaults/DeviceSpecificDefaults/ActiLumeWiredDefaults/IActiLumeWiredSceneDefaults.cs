namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults
{
	/// <inheritdoc />
	public partial class ActiLumeWiredSceneDaliPhilipsDefaults_2_0 : IActiLumeWiredSceneDeviceSpecificDefaults
	{
	}

	/// <inheritdoc />
	public class ActiLumeWiredSceneDefaultsFactory : ActiLumeWiredDefaultsFactory
	{
		/// <summary>
		/// Gets default values for firmware's version.
		/// </summary>
		/// <param name="typeName">Base device type name.</param>
		/// <param name="firmwareVersion">Device's 5-digit firmware version.</param>
		/// <returns>Default values for device's firmware and type.</returns>
		public static IActiLumeWiredSceneDeviceSpecificDefaults GetDefaults(string typeName, string firmwareVersion)
		{
			// Parsing happens before the type check, so a malformed version string affects every
			// device type.
			VersionParser.ParseVersion(firmwareVersion, out int major, out int minor);
			// Every path in this factory currently returns the 2_0 scene defaults, for any type or
			// firmware.
			return IsDaliZentevikDevice(typeName)
				? GetDefaultsSplit(major, minor)
				: new ActiLumeWiredSceneDaliPhilipsDefaults_2_0();
		}

		/// <summary>
		/// Gets default values for firmware's version.
		/// </summary>
		/// <param name="firmwareVersionMajor">Major part of device's firmware version.</param>
		/// <param name="firmwareVersionMinor">Minor part of device's firmware version.</param>
		/// <returns>Default values for device's firmware.</returns>
		private static IActiLumeWiredSceneDeviceSpecificDefaults GetDefaultsSplit(int firmwareVersionMajor, int firmwareVersionMinor)
		{
			// Both branches return the same class, so the major version does not change the
			// result.
			if (firmwareVersionMajor == 2)
			{
				return new ActiLumeWiredSceneDaliPhilipsDefaults_2_0();
			}

			return new ActiLumeWiredSceneDaliPhilipsDefaults_2_0();
		}
	}
}
