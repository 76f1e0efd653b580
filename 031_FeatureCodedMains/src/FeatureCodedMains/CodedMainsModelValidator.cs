/*
 * Checks and corrects the Scene0 parameter of a coded-mains view model, with one method that
 * accepts an out-of-range scene as applied and one that resets it to Scene_2. Both methods first
 * require the model to be CodedMainsViewModelData and act only while it reports itself invalid.
 */
using System;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using static FeatureCodedMains.BooleanEnums;

namespace FeatureCodedMains
{
    /// <summary>
    /// helper class to validate the CodedMains model
    /// </summary>
    public static class CodedMainsModelValidator
    {
        /// <summary>
        /// Validate Scene0
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        internal static void ValidateSceneParameter(FeatureViewModel viewModel)
        {
            // The "as" cast gives null for any other model type or for null input, so both cases
            // throw the same ArgumentException naming the expected type.
            var model = viewModel as CodedMainsViewModelData;
            if (model == null)
            {
                throw new ArgumentException(
                    string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(CodedMainsViewModelData)));
            }

            // Every path through the body ends in break, so it runs at most once.
            while (!model.IsValid)
            {
                // check if scene 0 out of range
                if (model.Scene0.Value > SceneId.Scene_2)
                {
                    // Scene_3 is left untouched, so only scenes ordered above Scene_2, other than
                    // Scene_3, are accepted as applied.
                    if (model.Scene0.Value == SceneId.Scene_3)
                    {
                        break;
                    }

                    // make a valid parameter
                    model.Scene0.Status = ParameterStatus.Applied;

                    // remove the message from front-end since correction made at backend
                    model.Scene0.StatusMessage = COMMON.COMMON_NETIDBACKMSG;
                }
                break;
            }
        }
        internal static void ResetSceneParameter(FeatureViewModel viewModel)
        {
            var model = viewModel as CodedMainsViewModelData;
            if (model == null)
            {
                throw new ArgumentException(
                    string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, nameof(CodedMainsViewModelData)));
            }

            while (!model.IsValid)
            {
                // check if scene 0 out of range
                if (model.Scene0.Value > SceneId.Scene_2)
                {
                    if (model.Scene0.Value == SceneId.Scene_3)
                    {
                        break;
                    }
                    // Unlike validation, reset lowers the value to Scene_2, marks it Proposed and
                    // clears the message.
                    model.Scene0.Status = ParameterStatus.Proposed;
                    model.Scene0.Value = SceneId.Scene_2;
                    model.Scene0.StatusMessage = string.Empty;
                }
                break;
            }
        }
    }
}
