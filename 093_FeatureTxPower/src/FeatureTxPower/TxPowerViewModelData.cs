/*
 * Holds a view model with a single signed-byte transmit power parameter, kept in the base class's
 * Parameters dictionary under one key and read back through a typed property. The protected
 * constructor builds the dictionary and then sets limits and a starting value. The private copy
 * constructor builds the dictionary first, so base.Copy has an entry to copy into. Copying and
 * device equality accept only this same type.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;

namespace FeatureTxPower
{
    public class TxPowerViewModelData : FeatureViewModel
    {
        public Parameter<sbyte> TxPower
        {
            get
            {
                // The cast holds because InitializeParameterDictionary registers a
                // Parameter<sbyte> under this key.
                return (Parameter<sbyte>)Parameters[Utility.FeatureSet.TxPower.TxPower];
            }
        }

        protected TxPowerViewModelData(
            string featureId,
            string readableName,
            int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            HasEnabled = false;

            InitializeParameterDictionary();

            // Must come after InitializeParameterDictionary, because InitializeDefaults writes
            // through the TxPower property.
            InitializeDefaults();
        }

        private TxPowerViewModelData(TxPowerViewModelData model)
            : base(
                model.FeatureId,
                model.ReadableName,
                model.FeatureVersion,
                model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public override object Clone()
        {
            return new TxPowerViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            if (model is TxPowerViewModelData viewModelTyped)
            {
                base.Copy(model);
            }
            else
            {
                throw new ArgumentException("ANT::CopyViewModel(ViewModel model) - Model is of the wrong type");
            }

            // This is reached only after a successful copy; a model of the wrong type throws
            // before any change notification is raised.
            InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var viewModelTyped = other as TxPowerViewModelData;

            if (viewModelTyped == null)
            {
                // A null or differently typed model never compares equal.
                return false;
            }

            return base.EqualsWithParams(viewModelTyped, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new Dictionary<string, Parameter>()
            {
                { Utility.FeatureSet.TxPower.TxPower,
                    new Parameter<sbyte>(Utility.FeatureSet.TxPower.TxPower,
                    Strings.TxPowerReadableName,
                    true,
                    0x11,
                    false)
                }
            };
        }

        public void InitializeDefaults()
        {
            TxPower.Min = 0;
            TxPower.Max = 15;
            TxPower.Value = -113;
        }
    }
}
