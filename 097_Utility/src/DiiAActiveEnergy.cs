/*
 * Five string keys come from cg.pw, except ScriptId, which nameof fixes at compile time to
 * "DiiAActiveEnergy".
 */
namespace Utility
{
  public class DiiAActiveEnergy : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21496);

    public string ScriptId => nameof(DiiAActiveEnergy);

    public string LongName => cg.pw(21487);

    public string ShortName => cg.pw(21465);

    public string Values => cg.pw(21451);
  }
}
