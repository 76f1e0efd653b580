/*
 * Four string keys, the identity trio plus Enabled, each from cg.pw on every read.
 */
namespace Utility
{
  public class DtlLock : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(22354);

    public string LongName => cg.pw(22346);

    public string ShortName => cg.pw(22196);

    public string Enabled => cg.pw(22188);
  }
}
