/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiagnosticsLed : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(23844);

    public string LongName => cg.pw(23829);

    public string ShortName => cg.pw(23809);

    public string Values => cg.pw(23933);
  }
}
