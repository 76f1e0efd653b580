/*
 * Gives eleven string keys: the identity trio, then fast fade time and dimming curve for channels
 * 1 and 2, per-channel entries, a channel values key and Values. Each comes from cg.pw on every
 * read.
 */
namespace Utility
  {
    public class Dali207DCFeatures : BaseFeatures, IFeatures
    {
      public string FeatureId => cg.pw(22659);

      public string LongName => cg.pw(22777);

      public string ShortName => cg.pw(22755);

      /// <summary>
      /// The channel settings come in pairs, channel 1 then channel 2, and each has its own integer
      /// argument.
      /// </summary>
      public string Channel1FastFadeTime => cg.pw(22749);

      public string Channel1DimmingCurve => cg.pw(22733);

      public string Channel2FastFadeTime => cg.pw(22590);

      public string Channel2DimmingCurve => cg.pw(22574);

      public string Channel1Dali207DC => cg.pw(22559);

      public string Channel2Dali207DC => cg.pw(22540);

      public string Dali207DCChannelValues => cg.pw(22641);

      public string Values => cg.pw(22622);
    }
  }
