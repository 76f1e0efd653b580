/*
 * Declares the minimum and maximum transmit power as nullable sbyte values, so negative values
 * from -128 up to 127 fit.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesTxPower
    {
        sbyte? TxPowerMinimum { get; set; }
        sbyte? TxPowerMaximum { get; set; }
    }
}
