namespace Utility
{
    /// <summary>
    /// The DTL clock feature: only its id is looked up (beside DtlLock).
    /// </summary>
    public class DtlClock
    {
        public string FeatureId => Code.Decrypt(Code.DtlClockFeature);
    }
}
