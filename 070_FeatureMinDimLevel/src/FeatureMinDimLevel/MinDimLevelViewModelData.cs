/*
 * Holds the feature's single integer minimum dim level parameter, bounded 0 to 100 with a
 * percentage unit, plus an enabled flag. The parameter dictionary is built before any access to
 * MinDimLevelValue, because that getter looks the parameter up by a key that is also the script's
 * Value table key. Clone goes through a private constructor that rebuilds the dictionary and then
 * copies from the source. Copy raises the change notification after copying.
 */
using System;
using Utility;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;

namespace FeatureMinDimLevel
{
    /// <summary>
    ///  View model for the Feature MinDimLevel
    /// </summary>
    public class MinDimLevelViewModelData : FeatureViewModel
    {
        public MinDimLevelViewModelData(string featureId, string readableName, int featureVersion = 1, Int32? featureIdExtension = null) :
            base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Must run before the MinDimLevelValue lines below, because that getter indexes
            // Parameters and would find no entry otherwise.
            InitializeParameterDictionary();
            _enabled = true;
            MinDimLevelValue.Max = MAX_MINDIMLEVEL_VALUE;
            MinDimLevelValue.Min = 0;
            MinDimLevelValue.Value = 1;
        }

        private MinDimLevelViewModelData(MinDimLevelViewModelData model) :
            base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            // Copy dispatches to this class's override, so building a clone also raises a change
            // notification with true after the base copy.
            Copy(model);
        }

        public bool HadDeviceParameter { get; set; }

        public Parameter<int> MinDimLevelValue 
        {
          get {
            return (Parameter<int>)Parameters[ParameterKeys.MinDimLevelKey];  
          }
        }

        private const int MAX_MINDIMLEVEL_VALUE = 100;

        #region FeatureViewModelData abstract functions to be implemented

        public override Object Clone()
        {
            return new MinDimLevelViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            InvokeViewModelChanged(true);
        }

        public override sealed void InitializeParameterDictionary()
        {            
            Dictionary<String, Parameter> parameterList = new Dictionary<String, Parameter>();
            parameterList.Add(ParameterKeys.MinDimLevelKey, new Parameter<int>(ParameterKeys.MinDimLevelKey, FeatureMinDimLevelStrings.Value_Parameter, false, MAX_MINDIMLEVEL_VALUE + 1, true){Unit = FeatureGenerics.FeatureGenericStrings.ViewModel_Percentage });  
            
            Parameters = parameterList;
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            MinDimLevelViewModelData featureMinDimLevel = other as MinDimLevelViewModelData;
            // A null value or any other view model type counts as unequal before any parameters
            // are compared.
            if (featureMinDimLevel == null)
            {
                return false;
            }

            return EqualsWithParams(other, compareEnable, compareConfiguration);
        }
        private static class ParameterKeys
        {
            public static String MinDimLevelKey
            {
                get { return FeatureSet.MinDimLevel.Value; }
            }
        }

        #endregion
    }
}
