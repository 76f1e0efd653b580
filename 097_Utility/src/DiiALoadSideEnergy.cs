/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiiALoadSideEnergy : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21258);

    public string LongName => cg.pw(21375);

    public string ShortName => cg.pw(21358);

    public string Values => cg.pw(21341);
  }
}
