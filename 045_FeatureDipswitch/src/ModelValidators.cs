/*
 * Checks and repairs the schedule of a dipswitch view model on the Set path. Both public methods
 * first require the generic FeatureViewModel to be a DipswitchViewModelData and throw an
 * ArgumentException otherwise, including when it is null. ResetScheduleStatus marks the schedule
 * Blocked with a localized message when it holds no scene. RepairInvalidParameters resets every
 * invalid current setting of the first scene to its minimum, flags that setting, and then clips
 * the whole schedule. Both act on the schedule that DipswitchViewInitializer fills with a single
 * DipswitchScene.
 */
#region Using Directives

using FeatureDipswitch;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;

#endregion

/// <summary>
/// A class to adapt the feature view model to the device properties; used for the Set path
/// </summary>
static internal class ModelValidators {

    #region Public Methods

    /// <summary>
    /// Blocks the schedule of aFeatureViewModel when it holds no parameterset
    /// </summary>
    /// <param name="viewModel">The aFeatureViewModel to validate</param>
    static internal void ResetScheduleStatus(FeatureViewModel viewModel) {
        // A null viewModel also gives null from the as cast, so it is reported through the same
        // ArgumentException as a model of the wrong feature type.
        DipswitchViewModelData myViewModel = viewModel as DipswitchViewModelData;

        if (myViewModel == null) {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, StringResources.GetString(25444)));
        }

        // Block the schedule only if we have no valueset
        if (myViewModel.Schedule.Parameters.Count == 0) {
            // This call resolves to the private overload, because the argument's static type
            // DipswitchViewModelData is a better match than FeatureViewModel; it is not recursion.
            // A schedule with one or more scenes keeps its status untouched here.
            ResetScheduleStatus(myViewModel);
        }
    }

    /// <summary>
    /// Clips the parameters of the given viewmodels according to the device ranges
    /// </summary>
    /// <param name="viewModel">The aFeatureViewModel to clip</param>
    static internal void RepairInvalidParameters(FeatureViewModel viewModel) {
        // This is the same type check as in ResetScheduleStatus; the two differ only in the
        // resource id formatted into the message.
        DipswitchViewModelData myViewModel = viewModel as DipswitchViewModelData;

        if (myViewModel == null) {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, StringResources.GetString(25421)));
        }

        // Nothing to clip without a parameterset
        if (myViewModel.Schedule.Parameters.Count <= 0) {
            // An empty schedule, which ResetScheduleStatus blocks instead, is returned as it is,
            // and Schedule.Clip is not called for it either.
            return;
        }

        // Get the parameterset
        int parameterSetIndex = 0;

        // Only the first scene is examined; settings in any further entries of Parameters are not
        // reset by the checks below.
        DipswitchScene myParameterSet = myViewModel.Schedule.Parameters[parameterSetIndex];

        // Validate the static fields
        if (!myParameterSet.Current_Dipswitch_Setting_0.IsValid) {
            // An invalid setting is replaced by its own Min rather than by the nearer bound. For
            // example, with Min 100 and Max 700, a setting whose IsValid is false at a value of
            // 900 becomes 100, not 700.
            myParameterSet.Current_Dipswitch_Setting_0.Value = myParameterSet.Current_Dipswitch_Setting_0.Min;
            // The status flag records that the setting was reset. Each of the sixteen settings, 0
            // through 15, gets the same two steps independently of the others, so several can be
            // reset in one call.
            myParameterSet.Current_Dipswitch_Setting_0.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_1.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_1.Value = myParameterSet.Current_Dipswitch_Setting_1.Min;
            myParameterSet.Current_Dipswitch_Setting_1.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_2.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_2.Value = myParameterSet.Current_Dipswitch_Setting_2.Min;
            myParameterSet.Current_Dipswitch_Setting_2.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_3.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_3.Value = myParameterSet.Current_Dipswitch_Setting_3.Min;
            myParameterSet.Current_Dipswitch_Setting_3.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_4.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_4.Value = myParameterSet.Current_Dipswitch_Setting_4.Min;
            myParameterSet.Current_Dipswitch_Setting_4.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_5.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_5.Value = myParameterSet.Current_Dipswitch_Setting_5.Min;
            myParameterSet.Current_Dipswitch_Setting_5.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_6.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_6.Value = myParameterSet.Current_Dipswitch_Setting_6.Min;
            myParameterSet.Current_Dipswitch_Setting_6.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_7.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_7.Value = myParameterSet.Current_Dipswitch_Setting_7.Min;
            myParameterSet.Current_Dipswitch_Setting_7.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_8.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_8.Value = myParameterSet.Current_Dipswitch_Setting_8.Min;
            myParameterSet.Current_Dipswitch_Setting_8.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_9.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_9.Value = myParameterSet.Current_Dipswitch_Setting_9.Min;
            myParameterSet.Current_Dipswitch_Setting_9.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_10.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_10.Value = myParameterSet.Current_Dipswitch_Setting_10.Min;
            myParameterSet.Current_Dipswitch_Setting_10.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_11.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_11.Value = myParameterSet.Current_Dipswitch_Setting_11.Min;
            myParameterSet.Current_Dipswitch_Setting_11.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_12.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_12.Value = myParameterSet.Current_Dipswitch_Setting_12.Min;
            myParameterSet.Current_Dipswitch_Setting_12.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_13.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_13.Value = myParameterSet.Current_Dipswitch_Setting_13.Min;
            myParameterSet.Current_Dipswitch_Setting_13.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        if (!myParameterSet.Current_Dipswitch_Setting_14.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_14.Value = myParameterSet.Current_Dipswitch_Setting_14.Min;
            myParameterSet.Current_Dipswitch_Setting_14.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }
        // After these per-setting resets, Schedule.Clip runs on the whole schedule, so it sees the
        // reset values rather than the invalid ones.
        if (!myParameterSet.Current_Dipswitch_Setting_15.IsValid) {
            myParameterSet.Current_Dipswitch_Setting_15.Value = myParameterSet.Current_Dipswitch_Setting_15.Min;
            myParameterSet.Current_Dipswitch_Setting_15.Status = ParameterStatus.IfYouCanSeeThisProgrammingFailure;
        }

        // Validate the schedule
        myViewModel.Schedule.Clip();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Blocks the schedule and sets a message that the scene is not editable
    /// </summary>
    /// <param name="concreteViewModel">The portal view model</param>
    static private void ResetScheduleStatus(DipswitchViewModelData concreteViewModel) {
        // Status and message are set together here, so a schedule blocked by this path carries the
        // localized text that goes with it.
        concreteViewModel.Schedule.Status = ParameterStatus.Blocked;
        concreteViewModel.Schedule.StatusMessage = Strings.LocalizedText21;
    }

    #endregion

}
