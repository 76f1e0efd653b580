/*
 * Validates an OWP view model in place by setting the Status and StatusMessage of its four
 * password bays and its four matching verify bays. ValidateViewModel first resets all eight bays
 * to NA. If the feature is active, it then runs five checks in a fixed order: blank values,
 * password/verify mismatch, password range, verify range, and sets repeated at 1 or at the
 * maximum. The checks only ever raise a bay to Error and never clear it, so an error found early
 * stays. When several checks hit the same bay, the last message written wins. Nothing is returned,
 * and callers read the statuses off the model.
 */
using System;
using System.Linq;
using FeatureGenerics.ViewModel;
using FeatureOwp;
using FeatureGenerics;

/// <summary>
/// Data validator for the OWP feature.
/// </summary>
internal static class FeatureViewModelValidator
{
    /// <summary>
    /// Validates all data in the OWP view model.
    /// </summary>
    /// <param name="viewModel">
    /// The OWP view model to be validated.
    /// </param>
    /// <exception cref="System.ArgumentException">
    /// viewModel is null.
    /// </exception>
    /// <exception cref="System.ArgumentException">
    /// viewModel is not compatible with OWP feature.
    /// </exception>
    internal static void ValidateViewModel(FeatureViewModel viewModel)
    {
        // Null is reported with ArgumentException and a resource message, the same exception type
        // used for a wrong model type.
        if (viewModel is null)
        {
            throw new ArgumentException(FeatureGenericStrings.Validator_ViewModelIsNull);
        }

        // The pattern checks the runtime type and also binds the typed model that every later
        // check uses; any other FeatureViewModel subtype is rejected with the feature name in the
        // message.
        if (!(viewModel is OwpViewModelData model))
        {
            throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, "OWP"));
        }

        // Set default bays to NA in case we hit a return
        model.Password0.Status = ParameterStatus.NA;
        model.Password1.Status = ParameterStatus.NA;
        model.Password2.Status = ParameterStatus.NA;
        model.Password3.Status = ParameterStatus.NA;
        model.Verify0.Status = ParameterStatus.NA;
        model.Verify1.Status = ParameterStatus.NA;
        model.Verify2.Status = ParameterStatus.NA;
        model.Verify3.Status = ParameterStatus.NA;

        // From version 3 on, the feature counts as active when any entry in Features is selected;
        // up to version 2 it depends on the single FeatureEnabled flag. Either way, an inactive
        // feature leaves every bay at NA.
        if (model.FeatureVersion > 2)
        {
            if (!model.Features.Any(x => x.Selected))
            {
                return;
            }
        }
        else if (!model.FeatureEnabled)
        {
            return;
        }

        // Order matters because later checks overwrite StatusMessage. A bay that both mismatches
        // and is out of range ends with the range message, and a repeated-value message replaces
        // both.
        CheckValuesPresent(model);
        CheckPasswordsMatch(model);
        CheckPasswordRange(model);
        CheckVerifyRange(model);
        CheckRepeatedValues(model);
    }

    /// <summary>
    /// Decides whether blank bays count as errors. Up to version 2 the answer is always yes. From
    /// version 3 it is yes when the enabled state was not read, when the driver reports the feature
    /// enabled, or when any feature is selected, and no only when all three fail.
    /// </summary>
    private static bool ShouldValidateBays(OwpViewModelData concreteViewModel)
    {
        // Ignore these checks if a password validation feature is not
        // selected.
        if (concreteViewModel.FeatureVersion <= 2)
        {
            return true;
        }

        if (!concreteViewModel.EnabledIsRead)
        {
            return true;
        }

        if (concreteViewModel.IsEnabledInDriver)
        {
            return true;
        }

        return concreteViewModel.Features.Any(f => f.Selected);
    }

    private static bool AllPasswordsPresent(int value, OwpViewModelData concreteViewModel)
    {
        // Worked case: with value 1 and passwords "1", "", "1", "1", the blank slot passes and the
        // result is true.
        var allTheseHavePasswords = new System.Collections.Generic.List<string>()
        {
            concreteViewModel.Password0.Value,
            concreteViewModel.Password1.Value,
            concreteViewModel.Password2.Value,
            concreteViewModel.Password3.Value,
        };

        // True when every non-empty password parses to value, and empty slots count as matching.
        // So a set with some bays blank and the rest at value still passes, and so does an
        // all-blank set. A non-numeric entry counts as not matching.
        return allTheseHavePasswords.All(
            x => string.IsNullOrEmpty(x) || (int.TryParse(x, out int parsed) && parsed == value));
    }

    /// <summary>
    /// Applies the same rule as AllPasswordsPresent to the four verify strings.
    /// </summary>
    private static bool AllVerifiersPresent(int value, OwpViewModelData concreteViewModel)
    {
        var allTheseHaveVerifys = new System.Collections.Generic.List<string>()
        {
            concreteViewModel.Verify0.Value,
            concreteViewModel.Verify1.Value,
            concreteViewModel.Verify2.Value,
            concreteViewModel.Verify3.Value,
        };

        return allTheseHaveVerifys.All(
            x => string.IsNullOrEmpty(x) || (int.TryParse(x, out int parsed) && parsed == value));
    }

    /// <summary>
    /// Marks each null or empty bay with Error but sets no message. A string of spaces is not blank
    /// by this test and is left to the range checks.
    /// </summary>
    private static void CheckValuesPresent(OwpViewModelData model)
    {
        if (!ShouldValidateBays(model))
        {
            return;
        }

        if (string.IsNullOrEmpty(model.Password0.Value))
        {
            model.Password0.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Password1.Value))
        {
            model.Password1.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Password2.Value))
        {
            model.Password2.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Password3.Value))
        {
            model.Password3.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Verify0.Value))
        {
            model.Verify0.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Verify1.Value))
        {
            model.Verify1.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Verify2.Value))
        {
            model.Verify2.Status = ParameterStatus.Error;
        }

        if (string.IsNullOrEmpty(model.Verify3.Value))
        {
            model.Verify3.Status = ParameterStatus.Error;
        }
    }

    /// <summary>
    /// Compares the raw strings, not their numbers, so "01" against "1" is a mismatch, while two
    /// empty strings match. A mismatch marks both bays but puts the message only on the verify bay.
    /// </summary>
    private static void CheckPasswordsMatch(OwpViewModelData model)
    {
        // Each password must match its verifier.
        if (model.Password0.Value != model.Verify0.Value)
        {
            model.Password0.Status = ParameterStatus.Error;
            model.Verify0.Status = ParameterStatus.Error;
            model.Verify0.StatusMessage = Strings.ResourceText5;
        }

        if (model.Password1.Value != model.Verify1.Value)
        {
            model.Password1.Status = ParameterStatus.Error;
            model.Verify1.Status = ParameterStatus.Error;
            model.Verify1.StatusMessage = Strings.ResourceText5;
        }

        if (model.Password2.Value != model.Verify2.Value)
        {
            model.Password2.Status = ParameterStatus.Error;
            model.Verify2.Status = ParameterStatus.Error;
            model.Verify2.StatusMessage = Strings.ResourceText5;
        }

        // The last pair uses an early return instead of an if block, with the same effect as the
        // other three pairs.
        if (model.Password3.Value == model.Verify3.Value)
        {
            return;
        }

        model.Password3.Status = ParameterStatus.Error;
        model.Verify3.Status = ParameterStatus.Error;
        model.Verify3.StatusMessage = Strings.ResourceText5;
    }

    /// <summary>
    /// True only for text that int.TryParse accepts with a value from 0 to MAX_OWP_0_1_VALUE
    /// inclusive, so "-1", "abc" and numbers too large for int all give false. Surrounding spaces
    /// are accepted by the default parse rules.
    /// </summary>
    private static bool IsWithinMaximum(string value)
    {
        return int.TryParse(value, out int parsed) && parsed >= 0 && parsed <= OwpViewModelData.MAX_OWP_0_1_VALUE;
    }

    private static void CheckPasswordRange(OwpViewModelData model)
    {
        // Blank passwords are skipped here. Any other value outside the range gets Error and the
        // range message, which replaces a mismatch message from CheckPasswordsMatch.
        if (string.IsNullOrEmpty(model.Password0.Value))
        {
        }
        else
        {
            // Each value must fit a byte, 0 to MAX_OWP_0_1_VALUE. A set of all 1s or all
            // MAX_OWP_0_1_VALUE is refused as a whole, in CheckRepeatedValues.
            if (IsWithinMaximum(model.Password0.Value))
            {
            }
            else
            {
                model.Password0.Status = ParameterStatus.Error;
                model.Password0.StatusMessage = Strings.ResourceText6;
            }
        }

        // Uses the same rule as bay 0, written as one condition: a blank or in-range value leaves
        // the bay as it is.
        if (string.IsNullOrEmpty(model.Password1.Value)
            || IsWithinMaximum(model.Password1.Value))
        {
        }
        else
        {
            model.Password1.Status = ParameterStatus.Error;
            model.Password1.StatusMessage = Strings.ResourceText6;
        }

        if (string.IsNullOrEmpty(model.Password2.Value)
            || IsWithinMaximum(model.Password2.Value))
        {
        }
        else
        {
            model.Password2.Status = ParameterStatus.Error;
            model.Password2.StatusMessage = Strings.ResourceText6;
        }

        if (string.IsNullOrEmpty(model.Password3.Value))
        {
        }
        else
        {
            // Returning here ends the method, so any check added after this block would not run
            // when bay 3 is in range.
            if (IsWithinMaximum(model.Password3.Value))
            {
                return;
            }

            model.Password3.Status = ParameterStatus.Error;
            model.Password3.StatusMessage = Strings.ResourceText6;
        }
    }

    /// <summary>
    /// Mirrors CheckPasswordRange for the confirmation fields, so a confirmation out of range gets
    /// its own range message.
    /// </summary>
    private static void CheckVerifyRange(OwpViewModelData model)
    {
        // Verify 0
        if (string.IsNullOrEmpty(model.Verify0.Value))
        {
        }
        else
        {
            // A range error on a verify bay replaces the mismatch message that CheckPasswordsMatch
            // may have set there.
            if (IsWithinMaximum(model.Verify0.Value))
            {
            }
            else
            {
                model.Verify0.Status = ParameterStatus.Error;
                model.Verify0.StatusMessage = Strings.ResourceText6;
            }
        }

        if (string.IsNullOrEmpty(model.Verify1.Value)
            || IsWithinMaximum(model.Verify1.Value))
        {
        }
        else
        {
            model.Verify1.Status = ParameterStatus.Error;
            model.Verify1.StatusMessage = Strings.ResourceText6;
        }

        if (string.IsNullOrEmpty(model.Verify2.Value)
            || IsWithinMaximum(model.Verify2.Value))
        {
        }
        else
        {
            model.Verify2.Status = ParameterStatus.Error;
            model.Verify2.StatusMessage = Strings.ResourceText6;
        }

        if (string.IsNullOrEmpty(model.Verify3.Value))
        {
        }
        else
        {
            if (IsWithinMaximum(model.Verify3.Value))
            {
                // As in CheckPasswordRange, this return ends the method, so code added after the
                // block would run only when Verify3 is blank or out of range.
                return;
            }

            model.Verify3.Status = ParameterStatus.Error;
            model.Verify3.StatusMessage = Strings.ResourceText6;
        }
    }

    /// <summary>
    /// Runs last, so its messages win, and it judges passwords and verifiers as separate sets.
    /// Passwords "1", "1", "1", "" mark all four password bays, the blank one too, with
    /// ResourceText1. An all-blank set matches both 1 and the maximum, so its bays end with
    /// ResourceText2, the later message.
    /// </summary>
    private static void CheckRepeatedValues(OwpViewModelData model)
    {
        // All passwords set to the lowest or the highest value are rejected.
        if (AllPasswordsPresent(1, model))
        {
            model.Password0.Status = ParameterStatus.Error;
            model.Password0.StatusMessage = Strings.ResourceText1;
            model.Password1.Status = ParameterStatus.Error;
            model.Password1.StatusMessage = Strings.ResourceText1;
            model.Password2.Status = ParameterStatus.Error;
            model.Password2.StatusMessage = Strings.ResourceText1;
            model.Password3.Status = ParameterStatus.Error;
            model.Password3.StatusMessage = Strings.ResourceText1;
        }

        if (AllPasswordsPresent(OwpViewModelData.MAX_OWP_0_1_VALUE, model))
        {
            model.Password0.Status = ParameterStatus.Error;
            model.Password0.StatusMessage = Strings.ResourceText2;
            model.Password1.Status = ParameterStatus.Error;
            model.Password1.StatusMessage = Strings.ResourceText2;
            model.Password2.Status = ParameterStatus.Error;
            model.Password2.StatusMessage = Strings.ResourceText2;
            model.Password3.Status = ParameterStatus.Error;
            model.Password3.StatusMessage = Strings.ResourceText2;
        }

        if (AllVerifiersPresent(1, model))
        {
            model.Verify0.Status = ParameterStatus.Error;
            model.Verify0.StatusMessage = Strings.ResourceText1;
            model.Verify1.Status = ParameterStatus.Error;
            model.Verify1.StatusMessage = Strings.ResourceText1;
            model.Verify2.Status = ParameterStatus.Error;
            model.Verify2.StatusMessage = Strings.ResourceText1;
            model.Verify3.Status = ParameterStatus.Error;
            model.Verify3.StatusMessage = Strings.ResourceText1;
        }

        // The inverted test ends the method when the verify set is not all at the maximum;
        // otherwise the four verify bays get ResourceText2.
        if (!AllVerifiersPresent(OwpViewModelData.MAX_OWP_0_1_VALUE, model))
        {
            return;
        }

        model.Verify0.Status = ParameterStatus.Error;
        model.Verify0.StatusMessage = Strings.ResourceText2;
        model.Verify1.Status = ParameterStatus.Error;
        model.Verify1.StatusMessage = Strings.ResourceText2;
        model.Verify2.Status = ParameterStatus.Error;
        model.Verify2.StatusMessage = Strings.ResourceText2;
        model.Verify3.Status = ParameterStatus.Error;
        model.Verify3.StatusMessage = Strings.ResourceText2;
    }
}
