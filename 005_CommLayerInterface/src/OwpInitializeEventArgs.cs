namespace CommLayerInterface
{
    /// <summary>
    /// Initialization outcome that may carry the OEM write protection feature read on the way.
    /// </summary>
    public class OwpInitializeEventArgs : StatusEventArgs
    {
        public OwpInitializeEventArgs(bool result, FeatureResult featureResult, bool cancelled = false) : base(result, cancelled)
        {
            FeatureResult = featureResult;
        }

        public FeatureResult FeatureResult { get; }
    }
}
