/// <summary>
/// Base for factories of Actilume's device specific defaults.
/// </summary>
internal class ActiLumeWiredDefaultsFactory2
{
	/// <summary>
	/// Protected so that only derived factories can use it; their members are static.
	/// </summary>
	protected ActiLumeWiredDefaultsFactory2()
	{
	}

	/// <summary>
	/// Checks whether the device type is a Dali Philips device.
	/// </summary>
	/// <param name="typeName">Base device type name.</param>
	/// <returns>True for a Dali Philips device.</returns>
	protected static bool IsDaliPhilipsDevice(string typeName)
	{
		// This is an exact, case-sensitive comparison with the localized table entry.
		return typeName == StringTable.Get(12055);
	}
}
