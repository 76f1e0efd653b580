namespace FeatureLampSelection
{
    using FeatureGenerics;
    using FeatureGenerics.ViewModel;

    /// <summary>
    /// Provides the methods to validate the view models provided to the LampSelection.
    /// </summary>
    public static class LampSelectionModelValidator
    {
        /// <summary>
        /// Validates the parameters for updating SelectableLamps.
        /// </summary>
        /// <param name="viewModel"> validated view model. </param>
        /// <exception cref="System.ArgumentException">
        /// Exception is thrown in case the validation failed.
        /// </exception>
        internal static void ValidateViewModel(FeatureViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new System.ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            // The pattern match rejects any other FeatureViewModel subtype and binds the concrete
            // type for Validate.
            if (!(viewModel is LampSelectionViewModelData concreteViewModel))
            {
                throw new System.ArgumentException(
                            string.Format(
                           FeatureGenericStrings.Validator_IncorrectModelProvided,
                           nameof(LampSelectionViewModelData)));
            }

            // Validate writes its results into the view model rather than throwing, so only null
            // or a wrong type end in an exception.
            Validate(concreteViewModel);
        }


        /// <summary>
        /// Validates the parameters for updating selected lamp.
        /// </summary>
        /// <param name="viewModel"> validated view model. </param>
        /// <exception cref = "System.ArgumentException">
        /// Exception is thrown in case the validation failed.
        /// </exception>
        internal static void ValidateLampInput(FeatureViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new System.ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
            }

            if (!(viewModel is LampSelectionViewModelData concreteViewModel))
            {
                throw new System.ArgumentException(
                          string.Format(
                         FeatureGenericStrings.Validator_IncorrectModelProvided,
                         nameof(LampSelectionViewModelData)));
            }

            // This runs the same checks as ValidateViewModel, so both entry points report the same
            // statuses.
            Validate(concreteViewModel);
        }

        private static void Validate(LampSelectionViewModelData concreteViewModel)
        {
            #region parameters SelectableLamps and Button

            // Fewer than two entries only raises a warning; validation carries on and the bound
            // below is still set.
            if (concreteViewModel.SelectableLamps.Parameters.Count < 2)
            {
                concreteViewModel.SelectableLamps.Status = ParameterStatus.Warning;
                concreteViewModel.SelectableLamps.StatusMessage =
                    Strings.Validator_NoLampsAvailable;
            }

            // The upper bound is the last index, so five offered lamps give a maximum
            // index of 4; with no lamps it goes negative.
            concreteViewModel.SelectedLampIndex.Max =
                    concreteViewModel.SelectableLamps.Parameters.Count - 1;

            // The value -1 marks that no lamp was chosen; it is replaced by 1 and flagged, so the
            // caller gets the view model back with a selection plus a warning.
            if (concreteViewModel.SelectedLampIndex.Value == -1)
            {
                concreteViewModel.SelectedLampIndex.Value = 1;
                concreteViewModel.SelectedLampIndex.Status = ParameterStatus.Warning;
                concreteViewModel.SelectedLampIndex.StatusMessage =
                    Strings.Validator_NoLampUserInputIndex;
            }
            else
            {
                // Any other index, in range or not, clears the warning here; the bound is only
                // reported through Max.
                concreteViewModel.SelectedLampIndex.Status = ParameterStatus.Normal;
            }

            #endregion
        }
    }
}
