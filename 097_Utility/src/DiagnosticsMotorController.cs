/*
 * Four string keys, the identity trio plus Values, each returned by cg.pw on every read.
 */
namespace Utility
{
  public class DiagnosticsMotorController : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21426);

    public string LongName => cg.pw(21407);

    public string ShortName => cg.pw(21387);

    public string Values => cg.pw(21383);
  }
}
