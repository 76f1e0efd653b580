/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiagnosticsLedSubset4 : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(23553);

    public string LongName => cg.pw(23659);

    public string ShortName => cg.pw(23634);

    public string Values => cg.pw(21433);
  }
}
