/*
 * Copies coded-light PWM calibration data read from a feature file into a PWM view model. The
 * outer CopyToViewModel clones the view model into a working CodedLightPwmViewModelData. It fills
 * the generic current and voltage and one average duty cycle for each dim level from 10 to 100 in
 * steps of 10. It then calls the private overload once per level to fill that level's grid of
 * offsets. The filled copy is validated and passed to viewModel.Copy, so the view model is only
 * written through that final call.
 */
using FeatureCodedLightPwm;
using FeatureGenerics.ViewModel;
using FeaturesHandler.FileHandler;
using System.Linq;


#pragma warning disable 1591

static class CodedLightPwmMapper {

    #region Deserialize

    /// <summary>
    /// Requires PwmConfig to hold an entry for each of the ten dim levels: the First calls throw
    /// InvalidOperationException when one is missing, while the offset overload silently skips a
    /// missing level. When two entries share a level, the first in list order wins in both places.
    /// </summary>
    internal static void CopyToViewModel(CodedLightData codedLightData, CodedLightPwmViewModel viewModel) {
        // The cast throws InvalidCastException if Clone returns anything other than
        // CodedLightPwmViewModelData.
        var viewModelData = (CodedLightPwmViewModelData)viewModel.Clone();

        viewModelData.CalibratedLedCurrent.Value = codedLightData.GenericInfo.CalibratedLedCurrent;
        viewModelData.ReferenceVoltage.Value = codedLightData.GenericInfo.RefVoltage;
        // DimLevel is a byte compared with int literals; for example an entry with DimLevel 10 and
        // DutyCycleAvg 512 sets DutyCycle10Percent to 512.
        viewModelData.DutyCycle10Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 10).DutyCycleAvg;
        viewModelData.DutyCycle20Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 20).DutyCycleAvg;
        viewModelData.DutyCycle30Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 30).DutyCycleAvg;
        viewModelData.DutyCycle40Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 40).DutyCycleAvg;
        viewModelData.DutyCycle50Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 50).DutyCycleAvg;
        viewModelData.DutyCycle60Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 60).DutyCycleAvg;
        viewModelData.DutyCycle70Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 70).DutyCycleAvg;
        viewModelData.DutyCycle80Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 80).DutyCycleAvg;
        viewModelData.DutyCycle90Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 90).DutyCycleAvg;
        viewModelData.DutyCycle100Percent.Value = codedLightData.PwmConfig.First(o => o.DimLevel == 100).DutyCycleAvg;

        // The percent passed must match the container's suffix, since it selects which PwmConfig
        // entry fills that container.
        CopyToViewModel(codedLightData, viewModelData.Offset10Percent, 10);
        CopyToViewModel(codedLightData, viewModelData.Offset20Percent, 20);
        CopyToViewModel(codedLightData, viewModelData.Offset30Percent, 30);
        CopyToViewModel(codedLightData, viewModelData.Offset40Percent, 40);
        CopyToViewModel(codedLightData, viewModelData.Offset50Percent, 50);
        CopyToViewModel(codedLightData, viewModelData.Offset60Percent, 60);
        CopyToViewModel(codedLightData, viewModelData.Offset70Percent, 70);
        CopyToViewModel(codedLightData, viewModelData.Offset80Percent, 80);
        CopyToViewModel(codedLightData, viewModelData.Offset90Percent, 90);
        CopyToViewModel(codedLightData, viewModelData.Offset100Percent, 100);

        // Runs only after all twenty duty-cycle and offset groups are set, so validation sees the
        // complete data.
        viewModelData.Validate();

        viewModel.Copy(viewModelData);
    }

    /// <summary>
    /// Fills a 5 by 5 grid for one dim level: the row is the source level, chosen by casting a
    /// PwmOffset value to int as the index into Parameters, and the member on that row is the
    /// target level. The abbreviations map M1 to MinusOne, Mh to MinusH, Pz to Zero, Ph to PlusH
    /// and P1 to PlusOne. For example, PwmOffsetFromM1.PwmOffsetToPz lands in
    /// Parameters[(int)PwmOffset.MinusOne].Zero.
    /// </summary>
    private static void CopyToViewModel(CodedLightData codedLightData, ContainerParameter<Offset> viewModelOffsets, byte percent) {
        ConfigData configData = codedLightData.PwmConfig.FirstOrDefault(o => o.DimLevel == percent);

        // A level absent from PwmConfig leaves that container's existing values unchanged.
        if(configData == null) {
            return;
        }

        // Each of the 25 assignments writes a distinct cell, so their order does not matter. A
        // null PwmOffsetFrom group throws NullReferenceException. Parameters throws when it has
        // too few entries for an index.
        viewModelOffsets.Parameters[(int)PwmOffset.MinusOne].MinusOne.Value = configData.PwmOffsetFromM1.PwmOffsetToM1;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusOne].Zero.Value = configData.PwmOffsetFromM1.PwmOffsetToPz;

        viewModelOffsets.Parameters[(int)PwmOffset.Zero].Zero.Value = configData.PwmOffsetFromPz.PwmOffsetToPz;

        viewModelOffsets.Parameters[(int)PwmOffset.Zero].MinusOne.Value = configData.PwmOffsetFromPz.PwmOffsetToM1;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusH].MinusOne.Value = configData.PwmOffsetFromPh.PwmOffsetToM1;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusH].PlusOne.Value = configData.PwmOffsetFromMh.PwmOffsetToP1;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusOne].Zero.Value = configData.PwmOffsetFromP1.PwmOffsetToPz;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusOne].PlusH.Value = configData.PwmOffsetFromP1.PwmOffsetToPh;

        viewModelOffsets.Parameters[(int)PwmOffset.Zero].MinusH.Value = configData.PwmOffsetFromPz.PwmOffsetToMh;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusH].MinusH.Value = configData.PwmOffsetFromPh.PwmOffsetToMh;

        viewModelOffsets.Parameters[(int)PwmOffset.Zero].PlusH.Value = configData.PwmOffsetFromPz.PwmOffsetToPh;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusOne].MinusH.Value = configData.PwmOffsetFromP1.PwmOffsetToMh;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusOne].MinusH.Value = configData.PwmOffsetFromM1.PwmOffsetToMh;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusOne].PlusOne.Value = configData.PwmOffsetFromM1.PwmOffsetToP1;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusH].Zero.Value = configData.PwmOffsetFromMh.PwmOffsetToPz;

        viewModelOffsets.Parameters[(int)PwmOffset.Zero].PlusOne.Value = configData.PwmOffsetFromPz.PwmOffsetToP1;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusH].PlusOne.Value = configData.PwmOffsetFromPh.PwmOffsetToP1;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusH].PlusH.Value = configData.PwmOffsetFromMh.PwmOffsetToPh;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusOne].PlusH.Value = configData.PwmOffsetFromM1.PwmOffsetToPh;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusH].MinusOne.Value = configData.PwmOffsetFromMh.PwmOffsetToM1;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusH].PlusH.Value = configData.PwmOffsetFromPh.PwmOffsetToPh;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusH].Zero.Value = configData.PwmOffsetFromPh.PwmOffsetToPz;

        viewModelOffsets.Parameters[(int)PwmOffset.MinusH].MinusH.Value = configData.PwmOffsetFromMh.PwmOffsetToMh;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusOne].MinusOne.Value = configData.PwmOffsetFromP1.PwmOffsetToM1;

        viewModelOffsets.Parameters[(int)PwmOffset.PlusOne].PlusOne.Value = configData.PwmOffsetFromP1.PwmOffsetToP1;
    }

    #endregion
}
