/*
 * Copies the value range and AOC/PWM point data that a device reports into an ALO view model.
 * ApplyDeviceProperties checks the model first, then CreateAloFromDevice sets the ALO value limits
 * and passes on to CreateAocPwmFromDevice, which sets the point count and calls
 * CreateAocParametersFromDevice to rebuild the current and pulse-width lists. Each step returns
 * without error when the properties object does not implement the interface that step reads, so a
 * device that supports only part of the data changes only that part.
 */
using System;

using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using FeatureGenerics.ViewModel;
using FeatureGenerics;
using System.Collections.Generic;
using FeatureAlo;

internal static class AloPropertyApplier
{
    internal static void ApplyDeviceProperties(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model is null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // A non-null model of another type fails here with the feature id in the message, so
        // callers must pass an AloViewModelData.
        if (!(model is AloViewModelData aloModel))
        {
            throw new InvalidCastException(
                string.Format(
                    FeatureGenericStrings.Validator_ViewModelTypeIncorrect,
                    model.FeatureId
                    )
                );
        }

        CreateAloFromDevice(properties as IPropertiesAlo, aloModel);
    }

    private static void CreateAloFromDevice(IPropertiesAlo properties, AloViewModelData model)
    {
        if (properties is null)
        {
            return;
        }

        // A null limit leaves the current Min or Max as it was, so a device may report just one
        // bound.
        if (properties.AloValueMin is int)
        {
            model.AloValue.Min = (int) properties.AloValueMin;
        }

        if (properties.AloValueMax is int)
        {
            model.AloValue.Max = (int) properties.AloValueMax;
        }

        CreateAocPwmFromDevice(properties as IPropertiesAocPwm, model);
    }

    private static void CreateAocPwmFromDevice(IPropertiesAocPwm aocpwmProperties, AloViewModelData model)
    {
        if (aocpwmProperties is null)
        {
            return;
        }

        // Both lists are rebuilt only when a point count is reported, so without it the point
        // count and the AocValues and PwmWidthValues lists all keep their previous contents.
        if (aocpwmProperties.AocPwmNumberOfPoints is int)
        {
            model.NumberOfPoints = (int) aocpwmProperties.AocPwmNumberOfPoints;
            CreateAocParametersFromDevice(aocpwmProperties, model);
        }
    }

    private static void CreateAocParametersFromDevice(IPropertiesAocPwm aocpwmProperties, AloViewModelData model)
    {
        var widthVals = new List<int?>
        {
            aocpwmProperties.AocPwmPulseWidthPoint1,
            aocpwmProperties.AocPwmPulseWidthPoint2,
            aocpwmProperties.AocPwmPulseWidthPoint3,
            aocpwmProperties.AocPwmPulseWidthPoint4
        };

        model.AocValues.Clear();

        var aocVals = new List<int?>
        {
            aocpwmProperties.AocPwmCurrentPoint1,
            aocpwmProperties.AocPwmCurrentPoint2,
            aocpwmProperties.AocPwmCurrentPoint3,
            aocpwmProperties.AocPwmCurrentPoint4
        };

        model.PwmWidthValues.Clear();

        // Null points are dropped rather than stored, so if only point 2 is null the list holds
        // three values and point 3 sits at index 1. The list length is not checked against
        // NumberOfPoints.
        foreach (int? val in aocVals)
        {
            if (val is int)
            {
                model.AocValues.Add((int) val);
            }
        }

        foreach (int? val in widthVals)
        {
            if (val is int)
            {
                model.PwmWidthValues.Add((int) val);
            }
        }
    }
}
