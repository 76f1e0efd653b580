/*
 * Supplies the string keys for a four-channel feature. The class has no fields, and every getter
 * calls cg.pw with its own fixed integer on each read. The members are FeatureId, LongName and
 * ShortName, then one block of 28 properties per channel, then one settings key per channel. Each
 * block holds eleven level, fade, address, mode and group settings, Scene0 to Scene15, and a
 * Values entry. Because nothing is stored or cached, the properties can be read in any order and
 * as often as needed.
 */
namespace Utility
{
  /// <summary>
  /// Inherits BaseFeatures and implements IFeatures, and shares the FeatureId, LongName and
  /// ShortName names with the other feature classes in this namespace.
  /// </summary>
  public class Dali102MCFeatures : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(10033);

    public string LongName => cg.pw(10031);

    public string ShortName => cg.pw(10000);

    /// <summary>
    /// Channel 1 block. The _MC_1 suffix ties these eleven settings to the first channel, and
    /// channels 2 to 4 repeat the same eleven names in the same order with _MC_2, _MC_3 and _MC_4.
    /// </summary>
    public string PowerOnLevel_MC_1 => cg.pw(9996);

    public string SystemFailureLevel_MC_1 => cg.pw(10111);

    public string MinLevel_MC_1 => cg.pw(10092);

    public string MaxLevel_MC_1 => cg.pw(10075);

    public string FadeRate_MC_1 => cg.pw(10066);

    public string FadeTime_MC_1 => cg.pw(10057);

    /// <summary>
    /// The extended fade time is split into a base key and a multiplier key, and every channel
    /// block keeps this pair next to each other.
    /// </summary>
    public string ExtendedFadeTimeBase_MC_1 => cg.pw(10048);

    public string ExtendedFadeTimeMultiplier_MC_1 => cg.pw(9899);

    public string ShortAddress_MC_1 => cg.pw(9872);

    public string OperatingMode_MC_1 => cg.pw(9859);

    public string GearGroups_MC_1 => cg.pw(9981);

    /// <summary>
    /// Scene0_MC_1 to Scene15_MC_1 give sixteen scene keys for this channel, numbered from 0, and
    /// each later block has the same sixteen.
    /// </summary>
    public string Scene0_MC_1 => cg.pw(9962);

    public string Scene1_MC_1 => cg.pw(9955);

    public string Scene2_MC_1 => cg.pw(9956);

    public string Scene3_MC_1 => cg.pw(9949);

    public string Scene4_MC_1 => cg.pw(9942);

    public string Scene5_MC_1 => cg.pw(9935);

    public string Scene6_MC_1 => cg.pw(9920);

    public string Scene7_MC_1 => cg.pw(9785);

    public string Scene8_MC_1 => cg.pw(9778);

    public string Scene9_MC_1 => cg.pw(9771);

    public string Scene10_MC_1 => cg.pw(9772);

    public string Scene11_MC_1 => cg.pw(9764);

    public string Scene12_MC_1 => cg.pw(9756);

    public string Scene13_MC_1 => cg.pw(9748);

    public string Scene14_MC_1 => cg.pw(9740);

    public string Scene15_MC_1 => cg.pw(9732);

    /// <summary>
    /// Values_1 closes the channel 1 block, and the other blocks end with Values_2 to Values_4, so
    /// the trailing digit picks the channel just as the _MC_n suffix does.
    /// </summary>
    public string Values_1 => cg.pw(9852);

    /// <summary>
    /// Channel 2 block. Its arguments are not a fixed offset from channel 1's (PowerOnLevel differs
    /// by 171, SystemFailureLevel by 300), so a copied block must keep each property's own integer.
    /// </summary>
    public string PowerOnLevel_MC_2 => cg.pw(9825);

    public string SystemFailureLevel_MC_2 => cg.pw(9811);

    public string MinLevel_MC_2 => cg.pw(9799);

    public string MaxLevel_MC_2 => cg.pw(9661);

    public string FadeRate_MC_2 => cg.pw(9643);

    public string FadeTime_MC_2 => cg.pw(9633);

    public string ExtendedFadeTimeBase_MC_2 => cg.pw(9631);

    public string ExtendedFadeTimeMultiplier_MC_2 => cg.pw(9601);

    public string ShortAddress_MC_2 => cg.pw(9709);

    public string OperatingMode_MC_2 => cg.pw(9695);

    public string GearGroups_MC_2 => cg.pw(9672);

    public string Scene0_MC_2 => cg.pw(9668);

    public string Scene1_MC_2 => cg.pw(9532);

    public string Scene2_MC_2 => cg.pw(9524);

    public string Scene3_MC_2 => cg.pw(9516);

    public string Scene4_MC_2 => cg.pw(9508);

    public string Scene5_MC_2 => cg.pw(9500);

    public string Scene6_MC_2 => cg.pw(9492);

    public string Scene7_MC_2 => cg.pw(9484);

    public string Scene8_MC_2 => cg.pw(9476);

    public string Scene9_MC_2 => cg.pw(9596);

    public string Scene10_MC_2 => cg.pw(9588);

    public string Scene11_MC_2 => cg.pw(9571);

    public string Scene12_MC_2 => cg.pw(9562);

    public string Scene13_MC_2 => cg.pw(9553);

    public string Scene14_MC_2 => cg.pw(9544);

    public string Scene15_MC_2 => cg.pw(9543);

    public string Values_2 => cg.pw(9406);

    /// <summary>
    /// Channel 3 block. Its arguments do not follow property order: Scene6_MC_3 uses 9285 and
    /// Scene7_MC_3 jumps to 23484, so no formula can derive them.
    /// </summary>
    public string PowerOnLevel_MC_3 => cg.pw(9379);

    public string SystemFailureLevel_MC_3 => cg.pw(9372);

    public string MinLevel_MC_3 => cg.pw(9351);

    public string MaxLevel_MC_3 => cg.pw(9468);

    public string FadeRate_MC_3 => cg.pw(9449);

    public string FadeTime_MC_3 => cg.pw(9446);

    public string ExtendedFadeTimeBase_MC_3 => cg.pw(9427);

    public string ExtendedFadeTimeMultiplier_MC_3 => cg.pw(9412);

    public string ShortAddress_MC_3 => cg.pw(9255);

    public string OperatingMode_MC_3 => cg.pw(9232);

    public string GearGroups_MC_3 => cg.pw(9216);

    public string Scene0_MC_3 => cg.pw(9331);

    public string Scene1_MC_3 => cg.pw(9322);

    public string Scene2_MC_3 => cg.pw(9313);

    public string Scene3_MC_3 => cg.pw(9304);

    public string Scene4_MC_3 => cg.pw(9303);

    public string Scene5_MC_3 => cg.pw(9294);

    public string Scene6_MC_3 => cg.pw(9285);

    public string Scene7_MC_3 => cg.pw(23484);

    public string Scene8_MC_3 => cg.pw(23467);

    public string Scene9_MC_3 => cg.pw(23458);

    public string Scene10_MC_3 => cg.pw(23449);

    public string Scene11_MC_3 => cg.pw(23447);

    public string Scene12_MC_3 => cg.pw(23437);

    public string Scene13_MC_3 => cg.pw(23547);

    public string Scene14_MC_3 => cg.pw(23537);

    public string Scene15_MC_3 => cg.pw(23535);

    public string Values_3 => cg.pw(23525);

    /// <summary>
    /// Channel 4 block, the last one. It has the same 28-property layout as the blocks above and
    /// ends with Values_4.
    /// </summary>
    public string PowerOnLevel_MC_4 => cg.pw(23496);

    public string SystemFailureLevel_MC_4 => cg.pw(23352);

    public string MinLevel_MC_4 => cg.pw(23330);

    public string MaxLevel_MC_4 => cg.pw(23326);

    public string FadeRate_MC_4 => cg.pw(23306);

    public string FadeTime_MC_4 => cg.pw(23302);

    public string ExtendedFadeTimeBase_MC_4 => cg.pw(23410);

    public string ExtendedFadeTimeMultiplier_MC_4 => cg.pw(23386);

    public string ShortAddress_MC_4 => cg.pw(23364);

    public string OperatingMode_MC_4 => cg.pw(23220);

    public string GearGroups_MC_4 => cg.pw(23195);

    public string Scene0_MC_4 => cg.pw(23189);

    public string Scene1_MC_4 => cg.pw(23171);

    public string Scene2_MC_4 => cg.pw(23289);

    public string Scene3_MC_4 => cg.pw(23287);

    public string Scene4_MC_4 => cg.pw(23277);

    public string Scene5_MC_4 => cg.pw(23259);

    public string Scene6_MC_4 => cg.pw(23249);

    public string Scene7_MC_4 => cg.pw(23247);

    public string Scene8_MC_4 => cg.pw(23237);

    public string Scene9_MC_4 => cg.pw(23091);

    public string Scene10_MC_4 => cg.pw(23081);

    public string Scene11_MC_4 => cg.pw(23078);

    public string Scene12_MC_4 => cg.pw(23059);

    public string Scene13_MC_4 => cg.pw(23048);

    public string Scene14_MC_4 => cg.pw(23045);

    public string Scene15_MC_4 => cg.pw(23154);

    public string Values_4 => cg.pw(23151);

    /// <summary>
    /// One settings key per channel, from One to Four. These names put an underscore before MC,
    /// while Dali207MCFeatures does not, so any lookup by member name must match this exact
    /// spelling.
    /// </summary>
    public string ChannelOneSettings_MC => cg.pw(23123);

    public string ChannelTwoSettings_MC => cg.pw(23104);

    public string ChannelThreeSettings_MC => cg.pw(22965);

    public string ChannelFourSettings_MC => cg.pw(22936);
  }
}
