namespace Utility
{
    /// <summary>
    /// The LumiStep necklace interface, told apart from the other controls interfaces by its id.
    /// </summary>
    public class LumiStepNecklaceFeatures : BaseFeatures
    {
        public string FeatureId => nameof(FeatureSet.LumiStepNecklace);
    }
}
