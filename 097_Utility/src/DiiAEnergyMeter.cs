/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiiAEnergyMeter : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21334);

    public string LongName => cg.pw(21318);

    public string ShortName => cg.pw(21130);

    public string Values => cg.pw(21121);
  }
}
