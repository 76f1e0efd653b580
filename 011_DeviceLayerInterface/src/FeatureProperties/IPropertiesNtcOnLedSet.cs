/*
 * Declares the LED-set resistor range and a flag for showing the AOC warning, the mirror of the
 * NTC-on-LED-set warning flag in IPropertiesAoc. It also declares a start/stop delta and a
 * shutdown member with the same names as members in IPropertiesMtpIndoor.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesNtcOnLedSet
    {
        int? LedSetMinResistorValue { get; set; }

        int? LedSetMaxResistorValue { get; set; }

        bool? ShowAocWarningOnNtcOnLedSetTab { get; set; }

        int? DimStartStopDelta { get; set; }

        bool? ShutdownTemperatureMtpConfigurable { get; set; }

    }
}
