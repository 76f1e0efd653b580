/*
 * Provides the string keys for a four-channel variant. After the identity trio come a fast fade
 * time and dimming curve pair for each of channels 1 to 4, then a channel values key, four channel
 * settings keys and Values. Every getter calls cg.pw with a fixed integer on each read.
 */
namespace Utility
  {
    public class Dali207MCFeatures : BaseFeatures, IFeatures
    {
      public string FeatureId => cg.pw(22615);

      public string LongName => cg.pw(22605);

      public string ShortName => cg.pw(24502);

      /// <summary>
      /// Channel pairs are ordered 1 to 4, and the MC suffix has no underscore here.
      /// </summary>
      public string Channel1FastFadeTimeMC => cg.pw(24482);

      public string Channel1DimmingCurveMC => cg.pw(24471);

      public string Channel2FastFadeTimeMC => cg.pw(24453);

      public string Channel2DimmingCurveMC => cg.pw(24554);

      public string Channel3FastFadeTimeMC => cg.pw(24536);

      public string Channel3DimmingCurveMC => cg.pw(24525);

      public string Channel4FastFadeTimeMC => cg.pw(24371);

      public string Channel4DimmingCurveMC => cg.pw(24352);

      public string Dali207MCChannelValues => cg.pw(24342);

      /// <summary>
      /// Channel settings keys, One to Four. They are separate from the per-channel fade and curve
      /// pairs above.
      /// </summary>
      public string ChannelOneSettingsMC => cg.pw(24435);

      public string ChannelTwoSettingsMC => cg.pw(24416);

      public string ChannelThreeSettingsMC => cg.pw(24405);

      public string ChannelFourSettingsMC => cg.pw(24248);

      public string Values => cg.pw(24236);
    }
  }
