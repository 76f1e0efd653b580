/*
 * Holds one reading for display: a name, a unit, a digit count, a value and a factor. The value
 * and the factor are nullable.
 */
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureEnergyMeter
{
  public class EnergyMeterValue
  {
    public string DisplayName { get; set; }
    public string DisplayUnit { get; set; }
    public int DisplayNumberOfDecimalDigits { get; set; }
    public ulong? DisplayValue { get; set; }
    public float? DisplayValueFactor { get; set; }
  }
}
