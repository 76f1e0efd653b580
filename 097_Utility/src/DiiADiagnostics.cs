/*
 * Four string keys, the identity trio plus Values, each computed by cg.pw on read.
 */
namespace Utility
{
  public class DiiADiagnostics : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(21242);

    public string LongName => cg.pw(21226);

    public string ShortName => cg.pw(21051);

    public string Values => cg.pw(21040);
  }
}
