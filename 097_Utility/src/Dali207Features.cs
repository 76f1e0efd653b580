namespace Utility
{
  /// <summary>
  /// Single-channel fast fade and dimming curve keys.
  /// </summary>
  public class Dali207Features : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(22856);

    public string LongName => cg.pw(22848);

    public string ShortName => cg.pw(22709);

    public string FastFadeTime => cg.pw(22700);

    public string DimmingCurve => cg.pw(22687);

    public string Values => cg.pw(22666);

    public string DefaultScriptVersion => nameof(DefaultScriptVersion);

    /// <summary>
    /// The value a byte parameter may hold beyond its maximum (DALI MASK).
    /// </summary>
    public ulong MaskUI => 0xFF;
  }
}
