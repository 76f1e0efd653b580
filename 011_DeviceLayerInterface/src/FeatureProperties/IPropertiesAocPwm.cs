/*
 * Declares a nullable point count and four nullable AOC PWM points. Point N is given by the pair
 * AocPwmCurrentPointN and AocPwmPulseWidthPointN.
 */
namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesAocPwm
    {
        int? AocPwmNumberOfPoints { get; set; }

        int? AocPwmCurrentPoint1 { get; set; }

        int? AocPwmPulseWidthPoint1 { get; set; }

        int? AocPwmCurrentPoint2 { get; set; }

        int? AocPwmPulseWidthPoint2 { get; set; }

        int? AocPwmCurrentPoint3 { get; set; }

        int? AocPwmPulseWidthPoint3 { get; set; }

        int? AocPwmCurrentPoint4 { get; set; }

        int? AocPwmPulseWidthPoint4 { get; set; }
    }
}
