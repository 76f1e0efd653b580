/*
 * Thirteen string keys: the identity trio, Values, enable and dim-stage keys, three TMax
 * thresholds and TemperatureValues. Each getter calls cg.pw with a fixed integer on every read.
 */
namespace Utility
{
  public class DriverTemperatureProtection : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(22516);

    public string LongName => cg.pw(22480);

    public string ShortName => cg.pw(22335);

    public string Values => cg.pw(22323);

    public string Enabled => cg.pw(22324);

    public string StartDim => cg.pw(22316);

    public string StopDim => cg.pw(22299);

    public string ShutDown => cg.pw(22291);

    public string DimLevel => cg.pw(22282);

    public string TMaxStart => cg.pw(22273);

    public string TMaxStop => cg.pw(22392);

    public string TMaxShutdown => cg.pw(22384);

    public string TemperatureValues => cg.pw(22380);
  }
}
