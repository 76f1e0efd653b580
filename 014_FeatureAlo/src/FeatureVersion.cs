/// <summary>
/// Feature versions compared against FeatureViewModel.FeatureVersion.
/// </summary>
internal enum FeatureVersion
{
    V1 = 1,
    V2 = 2,
    V3 = 3
}
