using DeviceLayerInterface;
using FeatureCctMultiChannel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Linq;

/// <summary>
/// Used to initialize an CCT MultiChannel viewModel based on device properties
/// </summary>
internal static class CctViewModelInitializer
{
    #region Constants

    /// <summary>
    /// Upper limit of curves a version 2+ view model holds; also the maximum of
    /// NumberOfActiveCurves.
    /// </summary>
    private const int NUMBER_MAX_CURVES = 30;

    #endregion

    #region Public Methods

    /// <summary>
    /// Initializes the CCT MultiChannel view model
    /// </summary>
    /// <param name="properties">Properties of the device</param>
    /// <param name="model">The view model to be initialized</param>
    internal static void InitializeCctViewModel(IDeviceProperties properties, FeatureViewModel model)
    {
        if (model == null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        CctMultiChannelViewModelData cctMultiChannelModel = model as CctMultiChannelViewModelData;
        if (cctMultiChannelModel == null)
        {
            throw new InvalidCastException(string.Format(FeatureGenericStrings.Validator_ViewModelTypeIncorrect, model.FeatureId));
        }

        InitializeCctViewModel(cctMultiChannelModel);
    }

    #endregion

    #region Private Methods

    private static void InitializeCctViewModel(CctMultiChannelViewModelData model)
    {
        // Version 1 models keep their curve list and active-curve limit as created.
        if (model.FeatureVersion <= 1)
        {
            return;
        }

        model.NumberOfActiveCurves.Max = NUMBER_MAX_CURVES;

        // while the number of current curves is lesser than the maximal number of curves
        // add one curve copied from the first one, then update the number of current curves
        CctCurves firstCurve = model.CctCurves.Parameters.First();
        // Counter is one ahead of the list size. With 1 curve it starts at 2, and the loop runs
        // for 2..30, adding 29 curves for a total of 30.
        int currentCurvesLength = model.CctCurves.Parameters.Count + 1;
        while (currentCurvesLength <= NUMBER_MAX_CURVES)
        {
            // New curves copy the first curve and then have Min, Max and Value set on their
            // existing child parameters from it, in that order, so Value is applied after its
            // range.
            model.CctCurves.Parameters.Add(new CctCurves(firstCurve)
            {
                CctCurveValueParameter =
                {
                    Min = firstCurve.CctCurveValueParameter.Min,
                    Max = firstCurve.CctCurveValueParameter.Max,
                    Value = firstCurve.CctCurveValueParameter.Value
                },
                WarmPercentageParameter =
                {
                    Min = firstCurve.WarmPercentageParameter.Min,
                    Max = firstCurve.WarmPercentageParameter.Max,
                    Value = firstCurve.WarmPercentageParameter.Value
                },
                ColdPercentageParameter =
                {
                    Min = firstCurve.ColdPercentageParameter.Min,
                    Max = firstCurve.ColdPercentageParameter.Max,
                    Value = firstCurve.ColdPercentageParameter.Value
                }
            });

            currentCurvesLength += 1;
        }
    }

    #endregion
}
