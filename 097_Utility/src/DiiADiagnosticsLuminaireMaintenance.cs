/*
 * Seven string keys: the identity trio, Values, and three rated-life and reference-temperature
 * keys. Each getter calls cg.pw with a fixed integer on every read.
 */
namespace Utility

{
  public class DiiADiagnosticsLuminaireMaintenance : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(20865);

    public string LongName => cg.pw(20965);

    public string ShortName => cg.pw(20780);

    public string Values => cg.pw(20761);

    public string RatedMedianUsefulLifeOfLuminaire => cg.pw(20754);

    public string InternalControlGearReferenceTemperature => cg.pw(20849);

    public string RatedMedianUsefulLightSourceStarts => cg.pw(20809);
  }
}
