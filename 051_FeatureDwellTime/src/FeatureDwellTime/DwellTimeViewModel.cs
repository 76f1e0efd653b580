/*
 * View model for the dwell-time feature, holding two boolean Parameters, Active and Enabled, in
 * the base Parameters dictionary under FeatureSet keys. The data class builds that dictionary and
 * sets defaults. It also clones and copies itself and compares itself with a device model,
 * rejecting models of any other type. The sealed subclass subscribes to events once construction
 * is done. During Copy it detaches those subscriptions, copies, raises
 * InvokeViewModelChanged(false) and then reattaches them.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using CommLayerInterface;
using DeviceLayerInterface;

namespace FeatureDwellTime
{
    public sealed class DwellTimeViewModel : DwellTimeViewModelData
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public DwellTimeViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The base constructor has already built Parameters and set both defaults, so handlers
            // attach only after the initial values are in place.
            SubscribeEvents();

            return;
        }

        public override void Copy(FeatureViewModel model)
        {
            // Handlers stay detached while base.Copy replaces the values and raises its own change
            // notification, and they are attached again only after the second
            // InvokeViewModelChanged.
            UnsubscribeEvents();   
            base.Copy(model);
            InvokeViewModelChanged(false);
            SubscribeEvents();

            return;
        }
    }

    public class DwellTimeViewModelData : FeatureViewModel
    {
        public Parameter<bool> Active
        {
            get
            {
                // The cast holds because InitializeParameterDictionary stores a Parameter<bool>
                // under this key; a missing key would throw KeyNotFoundException.
                return (Parameter<bool>)Parameters[Utility.FeatureSet.DwellTime.Active];
            }
        }

        public Parameter<bool> Enabled
        {
            get
            {
                return (Parameter<bool>)Parameters[Utility.FeatureSet.DwellTime.Enabled];
            }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public DwellTimeViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            InitializeDefaults();
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="model">The original view model</param>
        private DwellTimeViewModelData(DwellTimeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // A fresh dictionary is built and then filled from the source through
            // FeatureViewModel.Copy, which skips this class's type check and InitializeDefaults.
            InitializeParameterDictionary();
            base.Copy(model);
        }

        public override object Clone()
        {
            // The clone is a DwellTimeViewModelData, even when it is called on a
            // DwellTimeViewModel.
            return new DwellTimeViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // The as cast plus null check turns both null and other feature types into an
            // ArgumentException instead of an InvalidCastException.
            DwellTimeViewModelData other = model as DwellTimeViewModelData;
            if (other == null)
            {
                throw new ArgumentException(nameof(DwellTimeViewModel) + "." + nameof(Copy) + " was given a model of the wrong type (parameter 'model').");
            }
            base.Copy(model);           
            InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            DwellTimeViewModelData model = other as DwellTimeViewModelData;
            if (model == null)
            {
                throw new ArgumentException(nameof(DwellTimeViewModel) + "." + nameof(EqualsViewModelFromDevice) + " was given a model of the wrong type (parameter 'other').");
            }
            // Both compare flags pass straight through to EqualsWithParams.
            return EqualsWithParams(model, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            // Each call replaces the whole dictionary, so any earlier parameter objects and values
            // are dropped; both entries start at false with the same 0x0100 and true arguments.
            Parameters = new Dictionary<string, Parameter>
            {
                {Utility.FeatureSet.DwellTime.Active, new Parameter<bool>(Utility.FeatureSet.DwellTime.Active, Strings.label_item_Active, false, 0x0100, true)},
                {Utility.FeatureSet.DwellTime.Enabled, new Parameter<bool>(Utility.FeatureSet.DwellTime.Enabled, Strings.label_item_Enabled, false, 0x0100, true)}
            };
        }

        protected void InitializeDefaults()
        {
            // Both flags are set to false, the same values the parameters were built with.
            HasEnabled = true;

            (Parameters[Utility.FeatureSet.DwellTime.Enabled] as Parameter<bool>).Value = false;
            (Parameters[Utility.FeatureSet.DwellTime.Active] as Parameter<bool>).Value = false;
        }
    }
}
