/*
 * Exposes a feature identifier, display names and five burn-in setting names as get-only
 * properties. Each setting name returns a fixed literal equal to its own property name.
 */
namespace Utility
{
    public class BurnInFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "11235530172822497708";
        public string BurnInLevel => "BurnInLevel";
        public string BurnInTime => "BurnInTime";
        public string BurnInEnabled => "BurnInEnabled";
        public string DefaultBurnInLevel => "DefaultBurnInLevel";
        public string DefaultBurnInTime => "DefaultBurnInTime";
        /// <summary>
        /// LongName and ShortName return the same text, "BurnIn".
        /// </summary>
        public string LongName => "BurnIn";
        public string ShortName => "BurnIn";
        #endregion
    }
}
