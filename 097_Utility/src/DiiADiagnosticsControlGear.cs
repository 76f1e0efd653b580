/*
 * Four string keys, the identity trio plus Values, each returned by cg.pw on every read.
 */
namespace Utility
{
  public class DiiADiagnosticsControlGear : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21033);

    public string LongName => cg.pw(21014);

    public string ShortName => cg.pw(21117);

    public string Values => cg.pw(21092);
  }
}
