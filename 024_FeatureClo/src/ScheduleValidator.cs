/// <summary>
/// Checks and repairs the scene schedule of a CLO view model, where each scene carries working
/// hours and a dim level. ValidateSceneCount only reports problems: it marks the schedule status
/// when there are more scenes than MaxNumberOfScenes, then runs ValidateWorkingHours to collect
/// messages. EnforceSceneLimits changes the data instead: it drops surplus scenes, lets
/// CorrectWorkingHours rewrite out-of-order values, flags an empty schedule and finally sorts the
/// scenes. Both public methods accept only a CLOViewModelData and throw ArgumentException for null
/// or for any other view model type.
/// </summary>
internal static class ScheduleValidator
{
    internal static void ValidateSceneCount(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
    {
        if (viewModel == null) {
            throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        FeatureClo.CLOViewModelData data = viewModel as FeatureClo.CLOViewModelData;
        if (data == null) {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, ColumnNames.mu(29613)));
        }
        // Too many scenes only sets the status here, with no message, and the working-hours check
        // below still runs.
        if (data.Schedule.Parameters.Count > data.MaxNumberOfScenes) {
            data.Schedule.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(2);
        }
        ValidateWorkingHours(data);
    }

    internal static void EnforceSceneLimits(FeatureGenerics.ViewModel.FeatureViewModel viewModel)
    {
        if (viewModel == null) {
            throw new System.ArgumentException(FeatureGenerics.FeatureGenericStrings.Validator_ViewModelIsNull);
        }
        FeatureClo.CLOViewModelData data = viewModel as FeatureClo.CLOViewModelData;
        if (data == null) {
            throw new System.ArgumentException(string.Format(FeatureGenerics.FeatureGenericStrings.Validator_IncorrectModelProvided, ColumnNames.mu(29598)));
        }
        // Surplus scenes are cut from the end, keeping the first MaxNumberOfScenes in their
        // current order; for example, 10 scenes with a maximum of 8 gives RemoveRange(8, 2).
        if (data.Schedule.Parameters.Count > data.MaxNumberOfScenes) {
            FeatureGenerics.ViewModel.ParameterList<FeatureClo.CLOScene> scenes = data.Schedule.Parameters;
            int start = data.MaxNumberOfScenes;
            int count = data.Schedule.Parameters.Count - data.MaxNumberOfScenes;
            scenes.RemoveRange(start, count);
        }
        // Correction runs after truncation, so removed scenes no longer take part in the
        // comparisons, and before the sort, so it walks the scenes in their stored order.
        CorrectWorkingHours(data);
        if (data.Schedule.Parameters.Count == 0) {
            data.Schedule.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(2);
            data.Schedule.StatusMessage = FeatureClo.Strings.CLOIncorrectScene;
        } else if (data.Schedule.Parameters.Count > ConfigValues.mx(1)) {
            data.Schedule.Parameters[ConfigValues.mx(1)].WorkingHours.Value = ConfigValues.mx(1);
            data.Schedule.Parameters[ConfigValues.mx(1)].WorkingHours.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(0);
        }
        // The resulting order depends on how CLOScene compares itself.
        data.Schedule.Parameters.Sort();
    }

    private static void ValidateWorkingHours(FeatureClo.CLOViewModelData viewModel)
    {
        // Nothing is reported when the schedule is already invalid.
        if (!viewModel.Schedule.IsValid) {
            return;
        }
        int index = ConfigValues.mx(1);
        int previousHours = ConfigValues.mx(1);
        int previousDimLevel = ConfigValues.mx(1);
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        // The scene visited while index is 0 must have zero working hours. Every later scene must
        // not have fewer hours than the one before it, and when its hours are equal its dim level
        // must match as well. For example, hours 0, 4, 2 flag the third scene.
        foreach (FeatureClo.CLOScene scene in viewModel.Schedule.Parameters) {
            if (index == 0) {
                if (scene.WorkingHours.Value != 0) {
                    // This error goes on the scene's own WorkingHours rather than into the
                    // builder, so on its own it does not change the schedule status below.
                    scene.WorkingHours.StatusMessage = string.Format(FeatureClo.Strings.CLOIncorrectWorkingHours0, index + ConfigValues.mx(0));
                    scene.WorkingHours.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(2);
                }
            } else if (scene.WorkingHours.Value < previousHours) {
                stringBuilder.Append(string.Format(FeatureClo.Strings.CLOIncorrectWorkingHoursHigher, index + ConfigValues.mx(0)));
            } else if (scene.WorkingHours.Value == previousHours && scene.DimLevel.Value != previousDimLevel) {
                stringBuilder.Append(string.Format(FeatureClo.Strings.CLOIncorrectWorkingHoursSame, index + ConfigValues.mx(0)));
            }
            // The previous values are updated after every scene, including flagged ones, so each
            // scene is compared only with its direct predecessor.
            previousHours = scene.WorkingHours.Value;
            previousDimLevel = scene.DimLevel.Value;
            index += ConfigValues.mx(0);
        }
        if (stringBuilder.Length > ConfigValues.mx(1)) {
            viewModel.Schedule.StatusMessage = stringBuilder.ToString();
            viewModel.Schedule.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(2);
        }
    }

    /// <summary>
    /// Applies the same rules as ValidateWorkingHours, but rewrites each offending value instead of
    /// reporting it.
    /// </summary>
    private static void CorrectWorkingHours(FeatureClo.CLOViewModelData viewModel)
    {
        int index = ConfigValues.mx(1);
        int previousDimLevel = ConfigValues.mx(1);
        int previousHours = ConfigValues.mx(1);
        foreach (FeatureClo.CLOScene scene in viewModel.Schedule.Parameters) {
            if (index == 0) {
                if (scene.WorkingHours.Value != 0) {
                    viewModel.Schedule.Parameters[ConfigValues.mx(1)].WorkingHours.Value = ConfigValues.mx(1);
                    viewModel.Schedule.Parameters[ConfigValues.mx(1)].WorkingHours.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(0);
                }
            } else if (scene.WorkingHours.Value < previousHours) {
                // Hours that drop are raised to the previous value, so hours 0, 4, 2 become 0, 4,
                // 4.
                viewModel.Schedule.Parameters[index].WorkingHours.Value = previousHours;
                viewModel.Schedule.Parameters[index].WorkingHours.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(0);
            } else if (scene.WorkingHours.Value == previousHours && scene.DimLevel.Value != previousDimLevel) {
                // With equal hours, the dim level is copied from the previous scene; for example,
                // two scenes at 4 hours with dims 50 and 70 end with both at 50.
                viewModel.Schedule.Parameters[index].DimLevel.Value = previousDimLevel;
                viewModel.Schedule.Parameters[index].DimLevel.Status = (FeatureGenerics.ViewModel.ParameterStatus)ConfigValues.mx(0);
            }
            previousHours = scene.WorkingHours.Value;
            previousDimLevel = scene.DimLevel.Value;
            index += ConfigValues.mx(0);
        }
    }
}
