/*
 * Holds the CLO HID feature state: the base feature fields plus one bool Reset parameter kept in
 * the Parameters dictionary under a fixed key. Clone goes through the private copy constructor,
 * which builds a fresh dictionary before copying values, and the public Copy raises
 * ViewModelChanged after copying.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;

namespace FeatureClo
{
    public class CloHidViewModelData : FeatureViewModel
    {
        private static class ParameterKeys
        {
            public static string ResetParameterKey => "BRF7";
        }

        public CloHidViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {

            InitializeParameterDictionary();
        }

        private CloHidViewModelData(CloHidViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {

            // The dictionary is rebuilt first so the clone gets its own; base.Copy is called
            // directly, bypassing the override, so no change event fires while cloning.
            InitializeParameterDictionary();

            base.Copy(model);
        }

        public Parameter<bool> Reset
        {
            get { return (Parameter<bool>)Parameters[ParameterKeys.ResetParameterKey]; }
        }

        public override object Clone()
        {
            return new CloHidViewModelData(this);
        }

        /// <summary>
        /// compareConfiguration is not used, so the Reset value never affects equality; an object
        /// of another type compares as unequal.
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is CloHidViewModelData otherModel))
            {
                return false;
            }

            var equals = true;
            equals &= HasEnabled == otherModel.HasEnabled;
            equals &= FeatureVersion == otherModel.FeatureVersion;

            if (compareEnable)
            {
                equals &= FeatureEnabled == otherModel.FeatureEnabled;
            }

            return equals;
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Sealed because the constructors call it, so no subclass can change what runs during
        /// construction.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                { ParameterKeys.ResetParameterKey, new Parameter<bool>(ParameterKeys.ResetParameterKey, Strings.CloHidResetReadableName, false, 8, false) }
            };
        }
    }
}
