/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiagnosticsLedSubset2 : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(23719);

    public string LongName => cg.pw(23689);

    public string ShortName => cg.pw(23792);

    public string Values => cg.pw(23775);
  }
}
