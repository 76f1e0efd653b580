/*
 * Nine string keys for device identity and LED codes, each from cg.pw on every read.
 */
namespace Utility
{
  public class DeviceInfoFeatures : BaseFeatures, IFeatures
  {
    public string FeatureId => cg.pw(20654);

    public string LongName => cg.pw(20642);

    public string ShortName => cg.pw(20638);

    public string DeviceModel => cg.pw(20618);

    public string DeviceLabel => cg.pw(20614);

    public string OrderCode => cg.pw(20722);

    public string LedReferenceBinCode => cg.pw(20712);

    public string LedColorCode => cg.pw(20700);

    public string LedBinCode => cg.pw(20687);
  }
}
