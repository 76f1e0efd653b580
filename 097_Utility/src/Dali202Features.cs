/*
 * Exposes eleven string properties, from FeatureId to Values, each returning cg.pw called with its
 * own fixed integer every time it is read.
 */
namespace Utility
{
  public class Dali202Features : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(22924);

    public string LongName => cg.pw(22916);

    public string ShortName => cg.pw(23017);

    public string EmergencyLevel => cg.pw(23008);

    public string ProlongTime => cg.pw(22986);

    public string FunctionTestInterval => cg.pw(22847);

    public string DurationTestInterval => cg.pw(22818);

    public string TestExecutionTimeout => cg.pw(22805);

    public string LampEmergencyTime => cg.pw(22904);

    public string LampTotalOperationTime => cg.pw(22894);

    public string Values => cg.pw(22871);
  }
}
