using System;
using System.Linq;
using System.Text;
using FeatureClo;
using FeatureCloDualChannel;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

/// <summary>
/// Provides utility methods related to CLO dual channel.
/// </summary>
internal static class ScheduleValidator
{
    #region Methods

    /// <summary>
    /// Validate the scenes of the given <paramref name="viewModel"/>.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    internal static void ValidateDualChannelSchedules(FeatureViewModel viewModel)
    {
        // ReSharper disable once JoinDeclarationAndInitializer
        CloDualChannelViewModelData viewModelData = viewModel as CloDualChannelViewModelData;
        // Only the dual-channel model carries two schedules, so any other view model is rejected
        // before either channel is touched.
        if (viewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "Dual channel"));
        }

        // Each channel is checked on its own; an error in channel one does not stop channel two
        // from being flagged.
        ValidateScenes(viewModelData.ChannelOneSchedule);
        ValidateScenes(viewModelData.ChannelTwoSchedule);
    }

    /// <summary>
    /// Reconstruct the scenes of the given <paramref name="viewModel"/>.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    internal static void CheckDualChannelSchedules(FeatureViewModel viewModel)
    {
        // ReSharper disable once JoinDeclarationAndInitializer
        CloDualChannelViewModelData viewModelData = viewModel as CloDualChannelViewModelData;
        // Rejects any other model type, as the validate entry point does, before either schedule
        // is changed.
        if (viewModelData == null)
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "Dual channel"));
        }

        // Both channels are repaired in place, so the caller's view model holds the corrected
        // schedules afterwards.
        ReconstructScenes(viewModelData.ChannelOneSchedule);
        ReconstructScenes(viewModelData.ChannelTwoSchedule);
    }

    /// <summary>
    /// Validate the scenes of the given <paramref name="channel"/>.
    /// </summary>
    /// <param name="channel">The channel.</param>
    private static void ValidateScenes(ContainerParameter<CLOScene> channel)
    {
        // Check if data is valid, if not we shouldn't validate the scene as an error message will be shown already
        if (!channel.IsValid)
        {
            // A channel already marked invalid keeps its existing message instead of gaining
            // ordering errors on top.
            return;
        }

        // Starting at zero matches the rule that the first scene must begin at time zero.
        int previousTimeValue = 0;
        int previousLevelValue = 0;
        StringBuilder errorMessages = new StringBuilder();

        for (int i = 0; i < channel.Parameters.Count; i++)
        {
            CLOScene scene = channel.Parameters[i];

            // The first scene's error goes on its own working-hours field, not into the
            // channel-wide message built below.
            if (i == 0)
            {
                if (channel.Parameters[0].WorkingHours.Value != 0)
                {
                    channel.Parameters[0].WorkingHours.StatusMessage = string.Format(Strings.CLOIncorrectWorkingHours0, i + 1);
                    channel.Parameters[0].WorkingHours.Status = ParameterStatus.Invalid;
                }
            }
            else
            {
                // The time in the next scene should be similar or higher or else its an error.
                if (scene.WorkingHours.Value < previousTimeValue)
                {
                    // Messages for all out-of-order scenes are collected, so several can show at
                    // once; the index is one-based for display.
                    errorMessages.Append(string.Format(Strings.CLOIncorrectWorkingHoursHigher, i + 1));
                }
                else if (scene.WorkingHours.Value == previousTimeValue && scene.DimLevel.Value != previousLevelValue)
                {
                    // Same time values cannot have different level in it
                    errorMessages.Append(string.Format(Strings.CLOIncorrectWorkingHoursSame, i + 1));
                }
            }

            // The previous values are taken from every scene, including ones just flagged, so each
            // scene is compared only with its direct predecessor.
            previousTimeValue = scene.WorkingHours.Value;
            previousLevelValue = scene.DimLevel.Value;
        }

        // The channel becomes invalid only when a later scene breaks the order; an empty schedule
        // passes here unchanged.
        if (errorMessages.Length > 0)
        {
            channel.StatusMessage = errorMessages.ToString();
            channel.Status = ParameterStatus.Invalid;
        }
    }

    /// <summary>
    /// Reconstruct the scenes of the given <paramref name="channel"/>.
    /// </summary>
    /// <param name="channel">The channel</param>
    private static void ReconstructScenes(ContainerParameter<CLOScene> channel)
    {
        // Unlike validation, this runs even on channels already marked invalid and forces each
        // fault into a valid value.
        int previousTimeValue = 0;
        int previousLevelValue = 0;

        for (int i = 0; i < channel.Parameters.Count; i++)
        {
            CLOScene scene = channel.Parameters[i];

            if (i == 0)
            {
                if (channel.Parameters[0].WorkingHours.Value != 0)
                {
                    // First scene time value should be zero
                    channel.Parameters[0].WorkingHours.Value = 0;
                    channel.Parameters[0].WorkingHours.Status = ParameterStatus.Valid;
                }
            }
            else
            {
                // The time in the next scene should be higher than the time in the previous scene so adjust the time in the next scene
                if (scene.WorkingHours.Value < previousTimeValue)
                {
                    // A time below the previous one is raised to match it, e.g. times 0, 5, 3
                    // become 0, 5, 5.
                    channel.Parameters[i].WorkingHours.Value = previousTimeValue;
                    channel.Parameters[i].WorkingHours.Status = ParameterStatus.Valid;
                }
                else if (scene.WorkingHours.Value == previousTimeValue && scene.DimLevel.Value != previousLevelValue)
                {
                    // Same time values cannot have different level in it
                    channel.Parameters[i].DimLevel.Value = previousLevelValue;
                    channel.Parameters[i].DimLevel.Status = ParameterStatus.Valid;
                }
            }

            // The values are read after any repair, so a raised time carries on to the next
            // comparison and the times never decrease.
            previousTimeValue = scene.WorkingHours.Value;
            previousLevelValue = scene.DimLevel.Value;
        }

        // An empty schedule cannot be repaired, so it is marked invalid; otherwise the first scene
        // is pinned to time zero once more.
        if (channel.Parameters.Count == 0)
        {
            channel.Status = ParameterStatus.Invalid;
            channel.StatusMessage = Strings.CLOIncorrectScene;
        }
        else
        {
            channel.Parameters[0].WorkingHours.Value = 0;
            channel.Parameters[0].WorkingHours.Status = ParameterStatus.Valid;
        }

        // Sorting happens last, after times have been raised so they never decrease, so the order
        // found by the loop is kept.
        channel.Parameters.Sort();
    }
}

#endregion
