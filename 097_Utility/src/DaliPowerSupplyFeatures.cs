/*
 * Four string keys, each read through cg.pw with a fixed integer; Enabled is listed first.
 */
namespace Utility
{
  public class DaliPowerSupplyFeatures : BaseFeatures, IFeatures
  {
    public string Enabled => cg.pw(23983);

    public string FeatureId => cg.pw(23975);

    public string LongName => cg.pw(23959);

    public string ShortName => cg.pw(23941);
  }
}
