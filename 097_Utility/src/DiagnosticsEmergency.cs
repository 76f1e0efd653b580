/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiagnosticsEmergency : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(24060);

    public string LongName => cg.pw(24039);

    public string ShortName => cg.pw(24019);

    public string Values => cg.pw(24015);
  }
}
