using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;
using static FeatureWorkingHours.WorkingHoursViewModelData;

namespace FeatureWorkingHours
{
    /// <summary>
    /// Data model for the single working-hours parameter, which counts whole hours.
    /// </summary>
    public class WorkingHoursViewModelData : FeatureViewModel
    {
        #region Properties

        /// <summary>
        /// The cast assumes the dictionary built by InitializeParameterDictionary; if Parameters is
        /// replaced by another dictionary, a missing key or wrong type throws here.
        /// </summary>
        public Parameter<int> WorkingHours => (Parameter<int>)Parameters[ParameterKeys.WorkingHoursKey];
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkingHoursViewModelData"/> class.
        /// </summary>
        /// <param name="featureVersion">Version of the feature.</param>
        /// <param name="featureId">The feature identifier.</param>
        /// <param name="readableName">Name of the readable.</param>
        public WorkingHoursViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();

            HasEnabled = false;
            // The range 0 to 65535 is what an unsigned 16-bit counter can hold.
            WorkingHours.Max = 65535;
            WorkingHours.Min = 0;
            WorkingHours.Value = 0;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="WorkingHoursViewModelData"/> class from being created.
        /// </summary>
        /// <param name="model">The model.</param>
        private WorkingHoursViewModelData(WorkingHoursViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            // base.Copy is called directly so a clone raises no ViewModelChanged.
            base.Copy(model);
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new WorkingHoursViewModelData(this);
        }

        /// <summary>
        /// Determines whether view model is equal to the data coming from device
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // Any other model type counts as unequal before the parameters are compared.
            if (!(other is WorkingHoursViewModelData otherModel)) return false;

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Copies the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Initializes the parameter dictionary.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();

            // The key, display text and unit must stay in step with the WorkingHours property and
            // the handler's table column.
            parameters.Add(ParameterKeys.WorkingHoursKey, new Parameter<int>(ParameterKeys.WorkingHoursKey, Strings.DisplayText, true, 15u, false) { Unit = FeatureGenericStrings.ViewModel_Hours });

            Parameters = parameters;
        }
        #endregion Public Methods

        private static class ParameterKeys
        {
            public static string WorkingHoursKey => "Parameter_WorkingHours";
        }
    }
}
