/*
 * Holds the emergency feature's editable state: an integer level parameter, a boolean dimming
 * parameter, and flags for the level unit and dimming availability. Both parameters live in the
 * inherited Parameters dictionary and are read back through typed properties keyed by
 * ParameterIds. The public constructor builds that dictionary before applying defaults. Clone goes
 * through a private copy constructor, while Copy overwrites an existing instance and then raises a
 * change notification.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Timers;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureEmergency
{
    public class EmergencyViewModelData : FeatureViewModel
    {
        #region Constructor

        /// <summary>
        ///     MVVM Constructor
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="readableName"></param>
        /// <param name="featureVersion"></param>
        public EmergencyViewModelData(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This must run first, because SetDefaults reads both parameters through the
            // dictionary lookup.
            InitializeParameterDictionary();
            SetDefaults();
        }

        /// <summary>
        ///     Copy-constructor
        /// </summary>
        /// <param name="model"></param>
        private EmergencyViewModelData(EmergencyViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // SetDefaults is not called here, so _enabled is not forced to true, and the two flags
            // declared in this class are copied by hand.
            InitializeParameterDictionary();
            LevelInArcPower = model.LevelInArcPower;
            HasDimmingOption = model.HasDimmingOption;
            base.Copy(model);
        }

        #endregion Constructor

        #region Public Methods

        /// <inheritdoc />
        public override object Clone()
        {
            // The copy constructor calls base.Copy directly, so the InvokeViewModelChanged call
            // made by the Copy override does not happen when cloning.
            return new EmergencyViewModelData(this);
        }

        /// <summary>
        ///     Check two EmergencyViewModel for equality.
        /// </summary>
        /// <param name="other">Object to copare with.</param>
        /// <returns>True if both objects have the same values for all members, otherwise false.</returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable,
            bool compareConfiguration)
        {
            // Null or any other view-model type returns false before any values are compared.
            if (!(other is EmergencyViewModelData otherData))
            {
                return false;
            }

            return (EqualsWithParams(other, compareEnable, compareConfiguration));
        }

        /// <inheritdoc />
        public override void Copy(FeatureViewModel model)
        {
            // The type is checked before anything is written, so a rejected call leaves this
            // instance unchanged.
            if (!(model is EmergencyViewModelData data))
            {
                throw new ArgumentException("Model must be of type EmergencyViewModelData.");
            }

            LevelInArcPower = data.LevelInArcPower;
            HasDimmingOption = data.HasDimmingOption;

            base.Copy(model);

            // The notification is raised only after both the local flags and the base state are
            // copied.
            InvokeViewModelChanged(false);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        ///     Gets true if EmergencyArcPower is the default unit, otherwise false.
        /// </summary>
        public bool LevelInArcPower { get; set; }

        /// <summary>
        ///     Gets if the option for dimming is available.
        /// </summary>
        public bool HasDimmingOption { get; set; }

        /// <summary>
        ///     Emergency level parameter.
        /// </summary>
        public Parameter<int> EmergencyLevel => (Parameter<int>)Parameters[ParameterIds.LevelParameterId];
        /// <summary>
        /// Each accessor casts its dictionary entry to a typed Parameter, so the key must exist
        /// with the matching type, as InitializeParameterDictionary creates it.
        /// </summary>
        public Parameter<bool> DimmingEnabled => (Parameter<bool>)Parameters[ParameterIds.DimmingParameterId];

        #endregion Public Properties

        #region Private functions

        /// <inheritdoc />
        public sealed override void InitializeParameterDictionary()
        {
            var parameters = new Dictionary<string, Parameter>
            {
                {
                    ParameterIds.LevelParameterId, new Parameter<int>(ParameterIds.LevelParameterId, Strings.LevelDisplayName, true, 10, false)
                    {
                        Unit = FeatureGenericStrings.ViewModel_Percentage
                    }
                },
                {
                    ParameterIds.DimmingParameterId, new Parameter<bool>(ParameterIds.DimmingParameterId, Strings.DimmingEnabledDisplayName, true, 10, false)
                }
            };

            // The whole dictionary is replaced, so a repeated call discards values held by the
            // earlier parameter objects.
            Parameters = parameters;
        }

        /// <summary>
        ///     Set default Values.
        /// </summary>
        private void SetDefaults()
        {
            _enabled = true;

            // The level starts at 0 in a 0 to 100 range; the mapper later overwrites Min or Max
            // only when the device reports them.
            EmergencyLevel.Min = 0;
            EmergencyLevel.Max = 100;
            EmergencyLevel.Value = 0;

            DimmingEnabled.Min = false;
            DimmingEnabled.Max = true;
            DimmingEnabled.Value = false;

            LevelInArcPower = true;

            HasDimmingOption = true;
        }

        #endregion #region Private functions
        /// <summary>
        /// The same key property both stores and looks up each parameter, which keeps the two in
        /// step.
        /// </summary>
        private static class ParameterIds
        {
            public static string LevelParameterId => "EmergencyLevel";
            public static string DimmingParameterId => "DimmingEnabled";
        }
    }
}
