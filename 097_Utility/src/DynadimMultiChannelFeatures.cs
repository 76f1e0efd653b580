/*
 * Eighteen string keys for a two-channel scene feature, each returned by cg.pw with a fixed
 * integer on every read, with the identity trio placed near the end.
 */
namespace Utility
{
public class DynadimMultiChannelFeatures : BaseFeatures, IFeatures
{
  public string ChannelOneScenes => cg.pw(22034);

  public string ChannelTwoScenes => cg.pw(22017);

  public string NumberOfChannelOneScenes => cg.pw(22128);

  public string NumberOfChannelTwoScenes => cg.pw(22111);

  public string Values => cg.pw(22086);

  /// <summary>
  /// NumberOfChannelOneScenes and NrOfCh1Scenes use different arguments (22128 and 21900), as do
  /// their channel 2 counterparts, so they are distinct keys and not aliases.
  /// </summary>
  public string MCDynadimNrOfScenes => cg.pw(21951);

  public string TimeBased => cg.pw(21923);

  public string MidnightLine => cg.pw(21913);

  public string Enabled => cg.pw(21908);

  public string NrOfCh1Scenes => cg.pw(21900);

  public string NrOfCh2Scenes => cg.pw(22014);

  public string Scenes => cg.pw(21992);

  public string MinDimLevel => cg.pw(21985);

  public string Override => cg.pw(21981);

  public string FeatureId => cg.pw(21972);

  public string LongName => cg.pw(21822);

  public string ShortName => cg.pw(21798);

  public string LightLevel => cg.pw(21782);
}
}
