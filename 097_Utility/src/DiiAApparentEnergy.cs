/*
 * Five string keys come from cg.pw, except ScriptId, which nameof fixes at compile time to
 * "DiiAApparentEnergy".
 */
namespace Utility
{
  public class DiiAApparentEnergy : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21452);

    public string ScriptId => nameof(DiiAApparentEnergy);

    public string LongName => cg.pw(21297);

    public string ShortName => cg.pw(21281);

    public string Values => cg.pw(21265);
  }
}
