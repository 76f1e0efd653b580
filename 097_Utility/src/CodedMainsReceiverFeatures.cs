/*
 * Constant strings for a receiver feature: identifier, display names and one setting name,
 * ControlOutput, each a fixed literal.
 */
namespace Utility
{
    public class CodedMainsReceiverFeatures : BaseFeatures, IFeatures
    {
        #region Properties
        public string FeatureId => "9122424812296111012";
        public string LongName => "Coded Mains Receiver";
        public string ShortName => "Coded Mains";
        public string ControlOutput => "ControlOutput";
        #endregion
    }
}
