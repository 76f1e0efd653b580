/*
 * Four string keys, the identity trio plus Values, each returned by cg.pw on every read.
 */
namespace Utility
{
  public class DiiADiagnosticsLightSource : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21085);

    public string LongName => cg.pw(20922);

    public string ShortName => cg.pw(20897);

    public string Values => cg.pw(20872);
  }
}
