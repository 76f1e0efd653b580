/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiagnosticsLedSubset1 : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(23926);

    public string LongName => cg.pw(23896);

    public string ShortName => cg.pw(23879);

    public string Values => cg.pw(23726);
  }
}
