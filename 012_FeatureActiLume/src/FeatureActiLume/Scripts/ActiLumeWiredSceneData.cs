namespace FeatureActiLume.Scripts
{
    /// <summary>
    /// Dim level and dim behaviour of one group of a wired ActiLume scene, as handed to the scene
    /// script for writing.
    /// </summary>
    public class ActiLumeWiredSceneData
    {
        internal int GroupDimLevel { get; set; }

        internal int GroupDimBehavior { get; set; }
    }
}
