/*
 * Only the identity trio of keys, each returned by cg.pw on every read.
 */
namespace Utility
{
  public class DiagnosticsFeatures : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(24000);

    public string LongName => cg.pw(23868);

    public string ShortName => cg.pw(23848);
  }
}
