// Neutral pass-through for the hidden feature value lookup AloMinScript calls:
// a number lookup returns its key unchanged.
namespace FeatureAloMin.Resources
{
    internal enum Features
    {
        aloMinMaxValue
    }

    internal static class FeatureResources
    {
        internal static int GetInt32(Features key)
        {
            return (int)key;
        }
    }
}
