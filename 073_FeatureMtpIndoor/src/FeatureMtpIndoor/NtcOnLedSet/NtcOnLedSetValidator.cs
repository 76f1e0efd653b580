/*
 * Checks and repairs a start/stop resistance window held on NtcOnLedSetViewModelData. The rules
 * are that each bound lies within its own Min..Max, start is not above stop, and the two are at
 * least MinValueDistance apart. ValidateResistanceDims flags failing parameters with Error status
 * and a message. CorrectResistanceDims uses the private Validate to detect any broken rule, widens
 * the window to the full range, and has the view model re-check itself.
 */
using System;

using FeatureGenerics.ViewModel;

namespace FeatureMtpIndoor.NtcOnLedSet
{
    internal static class NtcOnLedSetValidator
    {
        /// <summary>
        /// Throws ArgumentException unless the model is NtcOnLedSetViewModelData. This method only
        /// ever sets Status to Error, never back to Normal, so any earlier flag stays until
        /// something else clears it.
        /// </summary>
        internal static void ValidateResistanceDims(FeatureViewModel viewModel)
        {
            NtcOnLedSetViewModelData concreteViewModel = viewModel as NtcOnLedSetViewModelData;

            if (concreteViewModel is null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
                                                          nameof(concreteViewModel)));
            }

            // Read once up front so the distance check and its message use the same number.
            int minDistance = concreteViewModel.MinValueDistance.Value;
            if (concreteViewModel.ResistanceStartDim.Value < concreteViewModel.ResistanceStartDim.Min ||
                concreteViewModel.ResistanceStartDim.Value > concreteViewModel.ResistanceStartDim.Max)
            {
                concreteViewModel.ResistanceStartDim.Status = ParameterStatus.Error;
                concreteViewModel.ResistanceStartDim.StatusMessage = string.Format(Strings.ResourceText33, concreteViewModel.ResistanceStartDim.Min, concreteViewModel.ResistanceStartDim.Max);
            }

            if (concreteViewModel.ResistanceStopDim.Value < concreteViewModel.ResistanceStopDim.Min ||
                concreteViewModel.ResistanceStopDim.Value > concreteViewModel.ResistanceStopDim.Max)
            {
                concreteViewModel.ResistanceStopDim.Status = ParameterStatus.Error;
                concreteViewModel.ResistanceStopDim.StatusMessage = string.Format(Strings.ResourceText35, concreteViewModel.ResistanceStopDim.Min, concreteViewModel.ResistanceStopDim.Max);
            }

            // Runs after the range checks and overwrites their messages on both parameters. It
            // returns early so the distance message below cannot replace this one: with start 50
            // and stop 40, both get ResourceText32 and the gap is never checked.
            if (concreteViewModel.ResistanceStartDim.Value > concreteViewModel.ResistanceStopDim.Value)
            {
                concreteViewModel.ResistanceStartDim.Status = ParameterStatus.Error;
                concreteViewModel.ResistanceStopDim.Status = ParameterStatus.Error;
                concreteViewModel.ResistanceStartDim.StatusMessage = Strings.ResourceText32;
                concreteViewModel.ResistanceStopDim.StatusMessage = concreteViewModel.ResistanceStartDim.StatusMessage;
                return;
            }

            // Here start is at most stop, so the difference is already non-negative. For example,
            // start 10, stop 15 and minDistance 10 give a gap of 5, which is below 10, so both
            // parameters get ResourceText34 formatted with 10.
            if (Math.Abs(concreteViewModel.ResistanceStopDim.Value - concreteViewModel.ResistanceStartDim.Value) < minDistance)
            {
                concreteViewModel.ResistanceStartDim.Status = ParameterStatus.Error;
                concreteViewModel.ResistanceStopDim.Status = ParameterStatus.Error;
                concreteViewModel.ResistanceStartDim.StatusMessage = string.Format(Strings.ResourceText34, minDistance);
                concreteViewModel.ResistanceStopDim.StatusMessage = concreteViewModel.ResistanceStartDim.StatusMessage;
            }
        }

        /// <summary>
        /// Does nothing while the window is valid. Otherwise it clears both messages, puts start at
        /// its Min and stop at its Max, then re-checks through the view model.
        /// </summary>
        internal static void CorrectResistanceDims(FeatureViewModel viewModel)
        {
            NtcOnLedSetViewModelData concreteViewModel = viewModel as NtcOnLedSetViewModelData;

            if (concreteViewModel is null)
            {
                throw new ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
                                                          nameof(concreteViewModel)));
            }

            if (!Validate(concreteViewModel))
            {
                return;
            }

            // Statuses and messages are cleared first, because ValidateResistanceDims never resets
            // them and stale errors would otherwise survive the correction.
            concreteViewModel.ResistanceStartDim.Status = ParameterStatus.Normal;
            concreteViewModel.ResistanceStartDim.StatusMessage = string.Empty;
            concreteViewModel.ResistanceStopDim.Status = ParameterStatus.Normal;
            concreteViewModel.ResistanceStopDim.StatusMessage = string.Empty;
            concreteViewModel.ResistanceStartDim.Value = concreteViewModel.ResistanceStartDim.Min;
            concreteViewModel.ResistanceStopDim.Value = concreteViewModel.ResistanceStopDim.Max;
            // The view model's own Validate re-checks the widened window. If Min and Max are still
            // closer than MinValueDistance, it can be flagged again.
            concreteViewModel.Validate();
        }

        /// <summary>
        /// Returns true when any rule is broken, using the same four tests as
        /// ValidateResistanceDims, but it only reports and changes no status or message.
        /// </summary>
        private static bool Validate(NtcOnLedSetViewModelData concreteViewModel)
        {
            bool responseCode = concreteViewModel.ResistanceStartDim.Value < concreteViewModel.ResistanceStartDim.Min || concreteViewModel.ResistanceStartDim.Value > concreteViewModel.ResistanceStartDim.Max ||
                                concreteViewModel.ResistanceStopDim.Value < concreteViewModel.ResistanceStopDim.Min || concreteViewModel.ResistanceStopDim.Value > concreteViewModel.ResistanceStopDim.Max;
            // These are combined with |= so every test runs and any single failure makes the
            // result true.
            responseCode |= concreteViewModel.ResistanceStartDim.Value > concreteViewModel.ResistanceStopDim.Value;
            responseCode |= Math.Abs(concreteViewModel.ResistanceStopDim.Value - concreteViewModel.ResistanceStartDim.Value) < concreteViewModel.MinValueDistance.Value;
            return responseCode;
        }
    }
}
