/*
 * Normalizes an Lcu2070 view model in place. It first confirms the model is Lcu2070ViewModelData.
 * Then, for each of the four colour group settings whose byte value is not a key of the default
 * group settings dictionary, it overwrites the value with a fallback byte, so later code only sees
 * known settings.
 */
using FeatureGenerics.ViewModel;
using System;
using FeatureGenerics;
using System.Collections.Generic;

namespace FeatureLcu2070
{
    public static class Lcu2070ModelValidator
    {
        #region Constants

        private const Byte ALL_GROUPS_VALUE = 0x0;

        #endregion
        #region Members

        internal static void ValidateModel(FeatureViewModel viewModel)
        {
            var model = viewModel as Lcu2070ViewModelData;
            // A model of any other type, and a null model, is rejected with an ArgumentException
            // instead of being repaired.
            if (model == null)
            {
                throw new ArgumentException(string.Format(FeatureGenericStrings.Validator_IncorrectModelProvided, StringTable.kz(12639)));
            }
            Dictionary<Byte, String> groupSettings = Lcu2070ViewModelDefaults.GroupSettings;
            if (groupSettings.ContainsKey(model.RedGroupSettings.Value) == false)
            {
                model.RedGroupSettings.Value = (Byte)ConstantSource.lc(0x0);
            }
            if (groupSettings.ContainsKey(model.PurpleGroupSettings.Value) == false)
            {
                model.PurpleGroupSettings.Value = (Byte)ConstantSource.lc(0x0);
            }
            if (groupSettings.ContainsKey(model.GreenGroupSettings.Value) == false)
            {
                model.GreenGroupSettings.Value = (Byte)ConstantSource.lc(0x0);
            }
            if (groupSettings.ContainsKey(model.YellowGroupSettings.Value) == false)
            {
                model.YellowGroupSettings.Value = (Byte)ConstantSource.lc(0x0);
            }
        }

        #endregion
        /// <summary>
        /// Delegates entirely to ValidateModel, so both entry points behave the same.
        /// </summary>
        internal static void ValidateViewModel(FeatureViewModel viewModel)
        {
            ValidateModel(viewModel);
        }
    }
}
