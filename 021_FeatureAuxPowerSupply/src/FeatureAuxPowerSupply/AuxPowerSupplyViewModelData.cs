/*
 * Holds the aux supply voltage setting as one byte parameter whose range and default come from the
 * keys of the AuxPowerSupplyDefaults voltage table. A new instance builds the parameter
 * dictionary, applies those defaults and clears HasEnabled. Clone uses a private constructor that
 * builds a fresh dictionary and then calls Copy with the source, which accepts only this type,
 * runs the base copy and then raises the view model changed notification.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Linq;
using System.Xml.Serialization;
using Utility;
namespace FeatureAuxPowerSupply
{
    public class AuxPowerSupplyViewModelData : FeatureViewModel
    {
        protected AuxPowerSupplyViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
          : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The dictionary must exist before InitializeDefaults, which looks up the voltage
            // parameter by its key.
            this.InitializeParameterDictionary();
            this.InitializeDefaults();
            this.HasEnabled = false;
        }

        private AuxPowerSupplyViewModelData(AuxPowerSupplyViewModelData model)
          : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The clone gets its own new Parameters dictionary before Copy is applied from the
            // source instance.
            this.InitializeParameterDictionary();
            this.Copy(model);
        }

        public Parameter<byte> AuxSupplyVoltage => (Parameter<byte>)this.Parameters[FeatureSet.AuxPowerSupply.AuxSupplyVoltage];

        public override object Clone() => new AuxPowerSupplyViewModelData(this);

        public override void Copy(FeatureViewModel model)
        {
            // Any other view model type is rejected with a localized message before the base copy
            // runs.
            if (!(model is AuxPowerSupplyViewModelData supplyViewModelData))
                throw new ArgumentException(StringTable.GetString(25501));
            base.Copy(model);
            this.InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(
          FeatureViewModel other,
          bool compareEnable,
          bool compareConfiguration)
        {
            // Other view model types never count as equal; matching ones are compared by their
            // parameters under the two flags.
            return other is AuxPowerSupplyViewModelData supplyViewModelData ? this.EqualsWithParams(supplyViewModelData, compareEnable, compareConfiguration) : false;
        }

        public sealed override void InitializeParameterDictionary()
        {
            this.Parameters = new System.Collections.Generic.Dictionary<string, Parameter>()
      {
        {
          FeatureSet.AuxPowerSupply.AuxSupplyVoltage,
           new Parameter<byte>(FeatureSet.AuxPowerSupply.AuxSupplyVoltage, Strings.ResourceText, false, 1UL, true)
        }
      };
        }

        public void InitializeDefaults()
        {
            ((Parameter<byte>)this.Parameters[FeatureSet.AuxPowerSupply.AuxSupplyVoltage]).Max = AuxPowerSupplyDefaults.AuxSupplyVoltageList.Keys.Max<byte>();
            ((Parameter<byte>)this.Parameters[FeatureSet.AuxPowerSupply.AuxSupplyVoltage]).Min = AuxPowerSupplyDefaults.AuxSupplyVoltageList.Keys.Min<byte>();
            ((Parameter<byte>)this.Parameters[FeatureSet.AuxPowerSupply.AuxSupplyVoltage]).Value = AuxPowerSupplyDefaults.AuxSupplyVoltageList.Keys.Min<byte>();
        }

        public System.Collections.Generic.Dictionary<byte, string> AuxSupplyVoltageList => AuxPowerSupplyDefaults.AuxSupplyVoltageList;
    }
}
