using System.Text;

using FeatureClo;

using FeatureCloMultiChannel;

using FeatureGenerics.ViewModel;

/// <summary>
/// Utility class for Clo multi-channel feature
/// </summary>
static class CloScheduleValidator
{
	/// <summary>
	/// Validates Clo multi-channel settings
	/// </summary>
	/// <param name="viewModel">View model containing the settings properties</param>
	internal static void ValidateChannelSchedules(FeatureViewModel viewModel)
	{
		// Any other view model type is rejected with an ArgumentException, never ignored.
		CloMultiChannelViewModelData cloMultiChannelViewModelData = viewModel as CloMultiChannelViewModelData;
		if (null == cloMultiChannelViewModelData)
		{
			throw new System.ArgumentException(
				string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
				nameof(CLOViewModelData)));
		}

		// All six channels are checked even after one fails, so each shows its own errors.
		ValidateChannelSchedules(cloMultiChannelViewModelData.ChannelOneSchedule);
		ValidateChannelSchedules(cloMultiChannelViewModelData.ChannelTwoSchedule);
		ValidateChannelSchedules(cloMultiChannelViewModelData.ChannelThreeSchedule);
		ValidateChannelSchedules(cloMultiChannelViewModelData.ChannelFourSchedule);
		ValidateChannelSchedules(cloMultiChannelViewModelData.ChannelFiveSchedule);
		ValidateChannelSchedules(cloMultiChannelViewModelData.ChannelSixSchedule);
	}

	/// <summary>
	/// Normalizes (like value being out of range or missing value auto adjusts)
	/// Clo multi-channel settings
	/// </summary>
	/// <param name="viewModel">View model containing the settings properties</param>
	internal static void RepairChannelSchedules(FeatureViewModel viewModel)
	{
		CloMultiChannelViewModelData cloMultiChannelViewModelData = viewModel as CloMultiChannelViewModelData;
		if (null == cloMultiChannelViewModelData)
		{
			throw new System.ArgumentException(
				string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided,
				nameof(CLOViewModelData)));
		}

		RepairChannelSchedules(cloMultiChannelViewModelData.ChannelOneSchedule);
		RepairChannelSchedules(cloMultiChannelViewModelData.ChannelTwoSchedule);
		RepairChannelSchedules(cloMultiChannelViewModelData.ChannelThreeSchedule);
		RepairChannelSchedules(cloMultiChannelViewModelData.ChannelFourSchedule);
		RepairChannelSchedules(cloMultiChannelViewModelData.ChannelFiveSchedule);
		RepairChannelSchedules(cloMultiChannelViewModelData.ChannelSixSchedule);
	}

	/// <summary>
	/// Validation method; checks that the first scene starts at zero working hours and that
	/// working hours never decrease among scenes
	/// </summary>
	/// <param name="channel">Channel to validate</param>
	private static void ValidateChannelSchedules(ContainerParameter<CLOScene> channel)
	{
        // A channel already marked invalid is skipped, so its earlier status message is kept.
        if (channel.IsValid)
        {
            int prevWorkingHours = 0;
            // Unused for the first scene; only compared from the second scene on.
            int prevDimLevel = 0;
            ushort sceneNumber = 1;
            StringBuilder statusMessage = new StringBuilder("");
            foreach (CLOScene scene in channel.Parameters)
            {
                if (1 == sceneNumber)
                {
                    if (0 != scene.WorkingHours.Value)
                    {
                        // A nonzero start marks only the first scene's hours field; later problems
                        // are collected on the channel instead.
                        scene.WorkingHours.StatusMessage = string.Format(FeatureClo.Strings.CLOIncorrectWorkingHours0, sceneNumber);
                        scene.WorkingHours.Status = ParameterStatus.Invalid;
                    }
                }
                else
                {
                    // Every out-of-order scene adds its own message, so one channel can list
                    // several scene numbers.
                    if (scene.WorkingHours.Value < prevWorkingHours)
                        statusMessage.Append(string.Format(FeatureClo.Strings.CLOIncorrectWorkingHoursHigher, sceneNumber));
                    else if (scene.WorkingHours.Value == prevWorkingHours && scene.DimLevel.Value != prevDimLevel)
                        statusMessage.Append(string.Format(FeatureClo.Strings.CLOIncorrectWorkingHoursSame, sceneNumber));
                }

                prevWorkingHours = scene.WorkingHours.Value;
                prevDimLevel = scene.DimLevel.Value;
                ++sceneNumber;
            }
            // The channel is marked invalid only when a later scene failed; a bad first scene
            // alone leaves the channel status as it was.
            if (statusMessage.Length > 0)
            {
                channel.StatusMessage = statusMessage.ToString();
                channel.Status = ParameterStatus.Invalid;
            }
        }
	}

	/// <summary>
	/// Normalizing method; checks if any value is outside range, or a missing value auto adjusts values
	/// where ever required
	/// </summary>
	/// <param name="channel">Channel to normalize</param>
	private static void RepairChannelSchedules(ContainerParameter<CLOScene> channel)
	{
		int prevWorkingHours = 0;
		int prevDimLevel = 0;
		ushort sceneNumber = 1;
		foreach (CLOScene scene in channel.Parameters)
		{
			// The first scene has to start at zero working hours
			if (1 == sceneNumber)
			{
				if (0 != scene.WorkingHours.Value)
				{
                    channel.Parameters[0].WorkingHours.Value = 0;
                    channel.Parameters[0].WorkingHours.Status = ParameterStatus.Valid;
                }
			}
			else
			{
				if (scene.WorkingHours.Value < prevWorkingHours)
				{
					// Because the repaired value is written back before prev is taken from the
					// scene, the raised hours carry forward. Example: 0, 100, 50, 80 becomes 0,
					// 100, 100, 100.
					channel.Parameters[sceneNumber - 1].WorkingHours.Value = prevWorkingHours;
					channel.Parameters[sceneNumber - 1].WorkingHours.Status = ParameterStatus.Valid;
				}
				else if (scene.WorkingHours.Value == prevWorkingHours && scene.DimLevel.Value != prevDimLevel)
				{
					// Scenes at equal hours take the earlier dim level, so a run at the same hours
					// ends up with one level, that of its first scene.
					channel.Parameters[sceneNumber - 1].DimLevel.Value = prevDimLevel;
					channel.Parameters[sceneNumber - 1].DimLevel.Status = ParameterStatus.Valid;
				}
			}

			// Read after any repair, so the next scene is compared with the corrected values, not
			// the values as loaded.
			prevWorkingHours = scene.WorkingHours.Value;
			prevDimLevel = scene.DimLevel.Value;
			++sceneNumber;
		}

		// Can't have none scheduled
		if (0 == channel.Parameters.Count)
		{
			channel.Status = ParameterStatus.Invalid;
			channel.StatusMessage = FeatureClo.Strings.CLOIncorrectScene;
		}
		else if (channel.Parameters.Count > 0)
		{
			// Forces the first scene to zero hours even if the loop left it unchanged; with at
			// least one scene this always runs.
			channel.Parameters[0].WorkingHours.Value = 0;
			channel.Parameters[0].WorkingHours.Status = ParameterStatus.Valid;
		}
		// Sorting comes last, after the index-based repairs, so each repair hits the scene the
		// loop is visiting.
		channel.Parameters.Sort();
	}
}
