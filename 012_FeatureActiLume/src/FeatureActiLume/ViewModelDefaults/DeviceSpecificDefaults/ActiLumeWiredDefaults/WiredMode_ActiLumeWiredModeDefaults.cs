namespace FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults.ActiLumeWiredDefaults
{
	/// <inheritdoc cref="ActiLumeWiredModeDaliPhilipsDefaults_2_0" />
	public class ActiLumeWiredModeDaliPhilipsDefaults_2_3 : ActiLumeWiredModeDaliPhilipsDefaults_2_0
	{
	}

	/// <inheritdoc />
	public class ActiLumeWiredModeDefaultsFactory : ActiLumeWiredDefaultsFactory
	{
		/// <summary>
		/// Gets default values for firmware's version.
		/// </summary>
		/// <param name="typeName">Base device type name.</param>
		/// <param name="firmwareVersion">Device's 5-digit firmware version.</param>
		/// <returns>Default values for device's firmware and type.</returns>
		public static IActiLumeWiredModeDeviceSpecificDefaults GetDefaults(string typeName, string firmwareVersion)
		{
			// Parsing happens before the type check, so a malformed version string affects
			// non-Dali Philips types as well.
			VersionParser.ParseVersion(firmwareVersion, out int major, out int minor);
			// Types other than Dali Philips always get the 2_0 defaults, whatever their firmware.
			return IsDaliZentevikDevice(typeName)
				? GetDefaultsSplit(major, minor)
				: new ActiLumeWiredModeDaliPhilipsDefaults_2_0();
		}

		/// <summary>
		/// Picks defaults by firmware version, for example 2.4 gives 2_0, while 2.5, 3.0 or 1.9
		/// give 2_3.
		/// </summary>
		private static IActiLumeWiredModeDeviceSpecificDefaults GetDefaultsSplit(int firmwareVersionMajor, int firmwareVersionMinor)
		{
			// Only major 2 with a minor below 5 keeps the older defaults.
			if (firmwareVersionMajor == 2
			    && firmwareVersionMinor < 5)
			{
				return new ActiLumeWiredModeDaliPhilipsDefaults_2_0();
			}

			return new ActiLumeWiredModeDaliPhilipsDefaults_2_3();
		}
	}
}
