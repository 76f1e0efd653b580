namespace FeatureCodedMainsReceiver
{
    /// <summary>What the coded mains receiver drives: found automatically, a 1-10 V output, or a DALI output.</summary>
    public enum ControlOutputValues : byte
    {
        AutomaticControlOutputDetection,
        OneTenVOutput,
        DaliOutput
    }
}
