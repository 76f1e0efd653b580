/// <summary>
/// Index and count constants of the feature exporters.
/// </summary>
internal static class Constants
{
	internal const int Zero = 0;
	internal const int One = 1;
}
