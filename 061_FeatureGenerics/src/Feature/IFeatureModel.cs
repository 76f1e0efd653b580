namespace FeatureGenerics.Feature
{
    /// <summary>
    /// Marks a feature's model.
    /// </summary>
    public interface IFeatureModel
    {
    }
}
