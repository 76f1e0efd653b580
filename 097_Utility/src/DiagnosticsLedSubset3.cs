/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiagnosticsLedSubset3 : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(23760);

    public string LongName => cg.pw(23610);

    public string ShortName => cg.pw(23585);

    public string Values => cg.pw(23560);
  }
}
