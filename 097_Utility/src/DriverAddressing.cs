/*
 * Eight string keys: the identity trio, then DMX address, personality, grouping, group size and
 * group address, each from cg.pw on every read.
 */
namespace Utility
{
  public class DriverAddressing : BaseFeatures, IFeatures
  {

    public string FeatureId => cg.pw(20561);

    public string LongName => cg.pw(20544);

    public string ShortName => cg.pw(22454);

    public string DmxAddress => cg.pw(22435);

    public string Personality => cg.pw(22424);

    public string Grouping => cg.pw(22420);

    public string GroupSize => cg.pw(22403);

    public string GroupAddress => cg.pw(22521);
  }
}
