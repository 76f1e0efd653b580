namespace FeatureDali207MC
{
    /// <summary>
    /// Feature versions of the multi-channel feature: the data handler treats version 4 as the one
    /// with a fourth channel (script V2).
    /// </summary>
    public enum Dali207MCVersionEnum
    {
        ValueV2 = 4
    }
}
