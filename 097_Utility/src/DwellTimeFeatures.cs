/*
 * Six string keys: the identity trio, Active, Values and Enabled, each computed by cg.pw whenever
 * it is read.
 */
namespace Utility
{
  public class DwellTimeFeatures : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(22216);

    public string LongName => cg.pw(22214);

    public string ShortName => cg.pw(22067);

    public string Active => cg.pw(22056);

    public string Values => cg.pw(22049);

    public string Enabled => cg.pw(22042);
  }

}
