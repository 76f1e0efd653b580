/*
 * Supplies the string keys for a colour temperature feature. After the identity trio come power-on
 * and system-failure CCT keys, coolest, warmest and step keys, sixteen scene keys and Values.
 * Every getter calls cg.pw with its own fixed integer on each read and stores nothing.
 */
namespace Utility
{
  public class Dali209Features : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(24229);

    public string LongName => cg.pw(24221);

    public string ShortName => cg.pw(24194);

    /// <summary>
    /// Five CCT-related keys follow: power-on, system failure, the coolest and warmest limits, and
    /// the step.
    /// </summary>
    public string PowerOnCCTDali209 => cg.pw(24313);

    public string SystemFailureCCT => cg.pw(24310);

    public string CCTCoolest => cg.pw(24293);

    public string CCTWarmest => cg.pw(24274);

    public string CCTStep => cg.pw(24271);

    /// <summary>
    /// Scene0Dali209 to Scene15Dali209 give sixteen keys numbered from 0. Their integer arguments
    /// are not in property order (Scene7 uses 24068, Scene8 uses 24188).
    /// </summary>
    public string Scene0Dali209 => cg.pw(24124);

    public string Scene1Dali209 => cg.pw(24116);

    public string Scene2Dali209 => cg.pw(24108);

    public string Scene3Dali209 => cg.pw(24100);

    public string Scene4Dali209 => cg.pw(24092);

    public string Scene5Dali209 => cg.pw(24084);

    public string Scene6Dali209 => cg.pw(24076);

    public string Scene7Dali209 => cg.pw(24068);

    public string Scene8Dali209 => cg.pw(24188);

    public string Scene9Dali209 => cg.pw(24180);

    public string Scene10Dali209 => cg.pw(24172);

    public string Scene11Dali209 => cg.pw(24155);

    public string Scene12Dali209 => cg.pw(24146);

    public string Scene13Dali209 => cg.pw(24137);

    public string Scene14Dali209 => cg.pw(24128);

    public string Scene15Dali209 => cg.pw(23999);

    public string Values => cg.pw(23990);
  }
}
