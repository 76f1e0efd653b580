using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using System.Linq;
using FeatureActiLume.ViewModelDefaults;

namespace FeatureActiLume.ViewModel
{
    public partial class ActiLumeSceneGroupData : Parameter
    {
        /// <summary>
        /// The three child parameters are created once in the constructor and never replaced, so
        /// the subscriptions and the dictionary entries stay valid for the life of the instance.
        /// </summary>
        private readonly Parameter<int> _dimLevel;
        private readonly Parameter<bool> _enableDaylight;
        private readonly Parameter<bool> _overrideDaylight;

        /// <summary>
        /// Holds the same three parameter objects under their names. Clip, Validate, Serialize,
        /// Equals and event wiring all iterate this map, so a new parameter must be added here to
        /// take part in any of them.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters;

        #region Public Constructors
        public ActiLumeSceneGroupData() : base("DimLevel", "")
        {
            _dimLevel = new Parameter<int>(DimLevelName) { Value = ActiLumeSceneViewModelDefaults.DefaultDimLevel };
            _enableDaylight = new Parameter<bool>(EnableDaylightName);
            _overrideDaylight = new Parameter<bool>(OverrideDaylightName);

            // Serialize emits entries in the order this dictionary enumerates them, which for
            // these three inserts is dim level, override daylight, enable daylight.
            _parameters = new Dictionary<string, Parameter>()
            {
                { DimLevelName, _dimLevel },
                { OverrideDaylightName, _overrideDaylight },
                { EnableDaylightName, _enableDaylight }
            };

            // The dim range is set again after construction because Clip and Validate work against
            // Min and Max.
            _dimLevel.Min = ActiLumeSceneViewModelDefaults.MinDimLevel;
            _dimLevel.Max = ActiLumeSceneViewModelDefaults.MaxDimLevel;
            // Giving the booleans a false..true range lets the shared Clip and Validate loops
            // treat them the same way as the dim level.
            _enableDaylight.Min = false;
            _enableDaylight.Max = true;
            _overrideDaylight.Min = false;
            _overrideDaylight.Max = true;

            // Subscribing only after the initial values and ranges are set keeps the constructor
            // from raising change events.
            SubscribeEvents();
        }
        #endregion Public Constructors
        #region Public Properties
        public Parameter<int> DimLevel => _dimLevel;
        public Parameter<bool> EnableDaylight => _enableDaylight;
        public Parameter<bool> OverrideDaylight => _overrideDaylight;
        public override bool IsValid => _dimLevel.IsValid && _enableDaylight.IsValid && _overrideDaylight.IsValid;
        #endregion Public Properties

        internal Dictionary<string, Parameter> Parameters => _parameters;

        #region Public Methods
        /// <summary>
        /// Copy handler for ActiLumeSceneGroupData.
        /// Only VALUE parameters should be copied in parameter copy function.
        /// Data such as status, message, ranges, datatype etc should not be copied.
        /// </summary>
        /// <param name="other"></param>
        public override void Copy(Parameter other)
        {

            // The cast throws InvalidCastException if other is a different parameter type, and
            // dereferencing it throws if other is null.
            ActiLumeSceneGroupData otherParameter = (ActiLumeSceneGroupData)other;
            // Detaching first stops each child copy from raising its own change event, so
            // listeners see one Value change after all three fields are updated.
            UnsubscribeEvents();
            // Parameter copy
            DimLevel.Copy(otherParameter.DimLevel);
            EnableDaylight.Copy(otherParameter.EnableDaylight);
            OverrideDaylight.Copy(otherParameter.OverrideDaylight);
            SubscribeEvents();
            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
        }

        /// <summary>
        /// Equals comparison for ActiLumeSceneGroupData.
        /// In this function, only the parameters are verified for equality. 
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(Parameter other)
        {
            // Returns false for null as well as for any other parameter type.
            if (!(other is ActiLumeSceneGroupData otherParam))
            {
                return false;
            }

            bool isSame = true;
            // Every key is looked up in the other instance's map. Both maps are filled by the same
            // constructor, so the lookup cannot miss between two instances of this class.
            foreach (KeyValuePair<string, Parameter> dictEntry in _parameters)
            {
                // Using &= instead of returning early means every child comparison always runs.
                isSame &= dictEntry.Value.Equals(otherParam.Parameters[dictEntry.Key]);
            }

            return isSame;
        }

        /// <summary>
        /// For debugging, we convert parameter into string in this function.
        /// </summary>
        /// <returns>Converted string</returns>
        public override string ToString()
        {
            string strMotorSpeedData = string.Empty;
            strMotorSpeedData += $"{DimLevel.Name}: \t{DimLevel.Value}" + Environment.NewLine;
            strMotorSpeedData += $"{EnableDaylight.Name}: \t{EnableDaylight.Value}" + Environment.NewLine;
            strMotorSpeedData += $"{OverrideDaylight.Name}: \t{OverrideDaylight.Value}" + Environment.NewLine;

            return strMotorSpeedData;
        }

        /// <summary>
        /// Clone function for the scene group data. Returns new copy of the instance.
        /// It is important not to return reference of original object.
        /// </summary>
        /// <returns>Clone of the instance</returns>
        public override object Clone()
        {
            return new ActiLumeSceneGroupData(this);
        }

        /// <summary>
        /// Clips values to their min and max.
        /// </summary>
        public override void Clip()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            // The group status and message are recomputed from all children after clipping, so one
            // invalid child marks the whole group.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Validator that evaluates existing values and checks if they are valid.
        /// </summary>
        public override void Validate()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            // Same aggregation as in Clip. The children must be validated first so their status is
            // current when it is combined.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Serialize function for the scene group data. 
        /// Only values have to be serialized.
        /// </summary>
        /// <returns>SerializedFeatureItemData with appropriately named entries of the parameter</returns>
        public override SerializedFeatureItemData Serialize()
        {
            // The name of the returned SerializedFeatureItemData is the readable name of the parameter.
            SerializedFeatureItemData serializedData = new SerializedFeatureItemData(ReadableName);
            foreach (var parameter in _parameters.Values)
            {
                serializedData.ItemValues.Add(parameter.Serialize());
            }

            return serializedData;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Private function used only for subscribing events.
        /// </summary>
        private void SubscribeEvents()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.ParameterChanged += Parameter_ParameterChanged;
            }
        }

        /// <summary>
        /// Private function for forwarding parameter event change.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="eventArgs">Event data</param>
        private void Parameter_ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Child changes are re-raised as changes of this group, carrying the child's changed
            // property name.
            InvokeParameterChanged(eventArgs.PropertyThatChanged);

        }

        /// <summary>
        /// Private function used only when unsubscribing events.
        /// Useful when copying data.
        /// </summary>
        private void UnsubscribeEvents()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= Parameter_ParameterChanged;
            }
        }
        #endregion Private Methods
    }
}
