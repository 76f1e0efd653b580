/*
 * Holds six string parameters for a device's identity and LED codes. They live in the inherited
 * Parameters dictionary and are read through typed accessor properties. The public constructor
 * builds the dictionary, wires the shared validator delegates, then fills defaults and runs
 * ValidateAndCorrect. The private constructor builds a fresh dictionary and copies values from
 * another model to serve Clone. Copy raises a change notification after copying.
 */
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using FeatureGenerics.Validator;
using Utility;

namespace FeatureDeviceInfo
{
    public class DeviceInfoViewModelData : FeatureViewModel
    {
        public DeviceInfoViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must come before ViewModelDefaults, whose accessors index Parameters and would throw
            // KeyNotFoundException on a missing key.
            InitializeParameterDictionary();
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(FeatureViewModelValidator.ValidateViewModel);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(FeatureViewModelValidator.Validate);
            ViewModelDefaults(featureVersion);
        }

        /// <summary>
        /// Clone path, where no defaults are set. The dictionary is rebuilt with new Parameter
        /// objects before base.Copy, so the clone starts with parameters of its own. Calling
        /// base.Copy directly skips the change notification raised by this class's Copy.
        /// </summary>
        private DeviceInfoViewModelData(DeviceInfoViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = new ViewModelValidator.ValidateModel(FeatureViewModelValidator.ValidateViewModel);
            CorrectModelDelegate = new ViewModelValidator.CorrectModel(FeatureViewModelValidator.Validate);
            InitializeParameterDictionary();
            base.Copy(model);
        }

        /// <summary>
        /// Each accessor looks up its key and casts the entry. A missing key throws
        /// KeyNotFoundException and an entry of another type throws InvalidCastException.
        /// </summary>
        public Parameter<string> DeviceModel => (Parameter<string>) Parameters[FeatureSet.DeviceInfo.DeviceModel];

        public Parameter<string> DeviceLabel => (Parameter<string>)Parameters[FeatureSet.DeviceInfo.DeviceLabel];

        public Parameter<string> OrderCode => (Parameter<string>) Parameters[FeatureSet.DeviceInfo.OrderCode];

        public Parameter<string> LedRefBinCode => (Parameter<string>)Parameters[FeatureSet.DeviceInfo.LedReferenceBinCode];

        public Parameter<string> LedColorCode => (Parameter<string>)Parameters[FeatureSet.DeviceInfo.LedColorCode];

        public Parameter<string> LedBinCode => (Parameter<string>)Parameters[FeatureSet.DeviceInfo.LedBinCode];

        public override object Clone()
        {
            // Returns a DeviceInfoViewModelData even when called on a DeviceInfoViewModel.
            return new DeviceInfoViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            InvokeViewModelChanged(true);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is DeviceInfoViewModelData otherViewModel))
            {
                return true;
            }

            // Comparison is delegated to EqualsWithParams, with both flags passed through
            // unchanged.
            return EqualsWithParams(otherViewModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Each call replaces Parameters with a new dictionary and discards earlier values. Keys
        /// and parameter names both come from FeatureSet.DeviceInfo, and labels come from Strings.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>
            {
                {FeatureSet.DeviceInfo.DeviceModel, new Parameter<string>(FeatureSet.DeviceInfo.DeviceModel, Strings.DeviceModelText) },
                {FeatureSet.DeviceInfo.DeviceLabel, new Parameter<string>(FeatureSet.DeviceInfo.DeviceLabel, Strings.DeviceLabelText) },
                {FeatureSet.DeviceInfo.OrderCode, new Parameter<string>(FeatureSet.DeviceInfo.OrderCode, Strings.OrderCodeText) },
                {FeatureSet.DeviceInfo.LedReferenceBinCode, new Parameter<string>(FeatureSet.DeviceInfo.LedReferenceBinCode, Strings.LedReferenceBinCodeText) },
                {FeatureSet.DeviceInfo.LedColorCode, new Parameter<string>(FeatureSet.DeviceInfo.LedColorCode, Strings.LedColorCodeText) },
                {FeatureSet.DeviceInfo.LedBinCode, new Parameter<string>(FeatureSet.DeviceInfo.LedBinCode, Strings.LedBinCodeText) }
            };
        }

        private void ViewModelDefaults(int featureVersion)
        {
            DeviceModel.Value = string.Empty;
            DeviceLabel.Value = string.Empty;
            // Only OrderCode gets a non-empty default.
            OrderCode.Value = DeviceInfoViewModelDefaults.OrderCode;
            LedRefBinCode.Value = string.Empty;
            LedColorCode.Value = string.Empty;
            LedBinCode.Value = string.Empty;
            // Version 0 models get the same fixed Max and Min strings on all six parameters. Other
            // versions keep whatever limits a new Parameter starts with.
            if (featureVersion == 0)
            {
                DeviceModel.Max = "50";
                DeviceModel.Min = "20000";
                DeviceLabel.Max = "50";
                DeviceLabel.Min = "20000";
                OrderCode.Max = "50";
                OrderCode.Min = "20000";
                LedRefBinCode.Max = "50";
                LedRefBinCode.Min = "20000";
                LedColorCode.Max = "50";
                LedColorCode.Min = "20000";
                LedBinCode.Max = "50";
                LedBinCode.Min = "20000";
            }
            // Runs after values and limits are set, so validation sees the final state.
            ValidateAndCorrect();
        }
    }
}
