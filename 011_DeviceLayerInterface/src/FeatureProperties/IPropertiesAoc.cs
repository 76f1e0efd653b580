/*
 * Declares the nullable AOC settings: a current range, enabling and default modes, a default value
 * and a flag for showing the NTC-on-LED-set warning.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesAoc
    {
        int? AocMinCurrent { get; set; }
        int? AocMaxCurrent { get; set; }
        AocEnablingMode? AocEnablingMode { get; set; }
        AocDefaultMode? AocDefaultMode { get; set; }
        int? AocDefaultValue { get; set; }
        bool? ShowNtcOnLedSetWarningOnAocTab { get; set; }
    }
}
