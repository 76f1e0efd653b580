/*
 * Checks and corrects the amp-dim values held in a view model. Both methods accept only
 * AmpDimViewModelData and throw ArgumentException otherwise. If the model is already invalid, they
 * derive the group status from all parameters and skip the cross-field rules. ValidateValues marks
 * a pair as errors when stop voltage plus MinvaluesDistance exceeds start voltage, or when stop
 * level exceeds start level. AdjustValues resolves the same two conditions by moving one value of
 * each pair.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Linq;

internal static class AmpDimValueValidator
{
    internal static void ValidateValues(FeatureViewModel viewModel)
    {
        // Both a null model and a model of the wrong type throw ArgumentException.
        if (viewModel == null) throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        FeatureAmpDim.AmpDimViewModelData ampDimViewModel = viewModel as FeatureAmpDim.AmpDimViewModelData;
        if (ampDimViewModel == null) throw new ArgumentException(String.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,typeof(FeatureAmpDim.AmpDimViewModelData).ToString()));
        
        // When single parameters already fail, the combined status and message come from all of
        // them, and the pair rules below are not applied.
        if (!ampDimViewModel.IsValid)
        {
            string statusMessage = null;
            ampDimViewModel.Values.Status = ViewModelUtility.GetCombinedStatus(ampDimViewModel.Parameters.Values.ToList<Parameter>(), ref statusMessage);
            ampDimViewModel.Values.StatusMessage = statusMessage;
            return;
        }
        // Start voltage must exceed stop voltage by at least MinvaluesDistance; with stop 90 and
        // distance 20, start 105 fails because 110 > 105, while start 110 passes.
        if (ampDimViewModel.Values.StopVoltage.Value + ampDimViewModel.MinvaluesDistance > ampDimViewModel.Values.StartVoltage.Value)
        {
            ampDimViewModel.Values.StartVoltage.Status = ParameterStatus.Error;
            ampDimViewModel.Values.StopVoltage.Status = ParameterStatus.Error;
            ampDimViewModel.Values.StopVoltage.StatusMessage = FeatureGenerics.FeatureGenericStrings.Validator_StopStartCloseToMinMax;
            ampDimViewModel.Values.StartVoltage.StatusMessage = ampDimViewModel.Values.StopVoltage.StatusMessage;              
        }
        // Equal levels are allowed; only a stop level above the start level is flagged.
        if (ampDimViewModel.Values.StopLevel.Value > ampDimViewModel.Values.StartLevel.Value )
        {
            ampDimViewModel.Values.StopLevel.Status = ParameterStatus.Error;
            ampDimViewModel.Values.StartLevel.Status = ParameterStatus.Error;
            ampDimViewModel.Values.StopLevel.StatusMessage = FeatureGenerics.FeatureGenericStrings.Validator_ValuePastBounds;
            ampDimViewModel.Values.StartLevel.StatusMessage = ampDimViewModel.Values.StopLevel.StatusMessage;               
        }
        // The group status is set to Normal even when the checks above flagged single parameters;
        // those flags stay on the parameters themselves.
        ampDimViewModel.Values.Status = ParameterStatus.Normal;
        ampDimViewModel.Values.StatusMessage = String.Empty;
        return;
    }
    internal static void AdjustValues(FeatureViewModel viewModel)
    {
        if (viewModel == null) throw new ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);           
        FeatureAmpDim.AmpDimViewModelData ampDimViewModel = viewModel as FeatureAmpDim.AmpDimViewModelData;
        if (ampDimViewModel == null) throw new ArgumentException(String.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,typeof(FeatureAmpDim.AmpDimViewModelData).ToString()));
        if (!ampDimViewModel.IsValid)
        {
            string statusMessage = null;
            ampDimViewModel.Values.Status = ViewModelUtility.GetCombinedStatus(ampDimViewModel.Parameters.Values.ToList<Parameter>(), ref statusMessage);
            ampDimViewModel.Values.StatusMessage = statusMessage;
            return;
        }
        if (ampDimViewModel.Values.StopVoltage.Value + ampDimViewModel.MinvaluesDistance > ampDimViewModel.Values.StartVoltage.Value)
        {
            //Fix by moving volage
            int change = ampDimViewModel.Values.StopVoltage.Value + ampDimViewModel.MinvaluesDistance - ampDimViewModel.Values.StartVoltage.Value;
            // change is the shortfall; with stop 90, distance 20 and start 100 it is 10, so stop
            // drops to 80 unless that is below its Min.
            if (ampDimViewModel.Values.StopVoltage.Value - change >= ampDimViewModel.Values.StopVoltage.Min)
            {
                //Make room on Stop Voltage
                ampDimViewModel.Values.StopVoltage.Value = ampDimViewModel.Values.StopVoltage.Value - change;
            }
            else
            {
                // Used when lowering stop would pass its Min; raising start by change leaves the
                // gap at exactly MinvaluesDistance.
                ampDimViewModel.Values.StartVoltage.Value = ampDimViewModel.Values.StartVoltage.Value + change;
            }

            // Clears any error status that ValidateValues set on the two voltages.
            ampDimViewModel.Values.StopVoltage.Status = ParameterStatus.Normal;
            ampDimViewModel.Values.StartVoltage.Status = ParameterStatus.Normal;
        }

        // change is the full difference, so lowering stop makes it equal to start: stop 60 and
        // start 40 give stop 40, or start 60 if 40 is below the stop Min.
        if (ampDimViewModel.Values.StopLevel.Value > ampDimViewModel.Values.StartLevel.Value)
        {
            //Fix by moving level
            int change = ampDimViewModel.Values.StopLevel.Value - ampDimViewModel.Values.StartLevel.Value;
            if (ampDimViewModel.Values.StopLevel.Value - change >= ampDimViewModel.Values.StopLevel.Min)
            {
                //Make room on Stop Level
                ampDimViewModel.Values.StopLevel.Value = ampDimViewModel.Values.StopLevel.Value - change;
            }
            else
            {
                ampDimViewModel.Values.StartLevel.Value = ampDimViewModel.Values.StartLevel.Value + change;
            }
            ampDimViewModel.Values.StopLevel.Status = ParameterStatus.Normal;
            ampDimViewModel.Values.StartLevel.Status = ParameterStatus.Normal;
        }
        // Reached after both adjustments, so the group is reported as Normal with an empty
        // message.
        ampDimViewModel.Values.Status = ParameterStatus.Normal;
        ampDimViewModel.Values.StatusMessage = string.Empty;
        return;
    }
}
