using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Class used to hold and validate the data for a mode group
    /// </summary>
    public class ActiLumeModeGroupData : Parameter
    {
        private readonly Dictionary<string, Parameter> _params;

        /// <summary>
        /// <see cref="ActiLumeModeGroupData"/>
        /// </summary>
        public ActiLumeModeGroupData(string valueName, string readableValueName = "") : base(valueName, readableValueName)
        {
            // Every parameter must be in this map before the bounds and subscriptions below run,
            // since validation, equality, clipping and serialization only see what the map holds.
            _params = new Dictionary<string, Parameter>();

            AddParameters();

            // Occupancy bounds come from the keys of the defaults table, so the valid range is the
            // smallest to largest listed key; an empty table makes Min throw here.
            Dictionary<int, string> decimalDictionary = ViewModelDefaults.ActiLumeModeViewModelDefaults.OccupancyModes;

            OccupancyMode.Min = decimalDictionary.Keys.Min();
            OccupancyMode.Max = decimalDictionary.Keys.Max();

            // The daylight offset range is taken the same way from the regulation offset table, so
            // adding an entry outside the current span widens the accepted range.
            Dictionary<int, string> intDictionary = ViewModelDefaults.ActiLumeModeViewModelDefaults.DaylightRegulationOffsets;

            DaylightOffset.Min = intDictionary.Keys.Min();
            DaylightOffset.Max = intDictionary.Keys.Max();

            // Subscribing last means changes made while the constructor sets bounds raise no
            // group-level change event.
            SubscribeEvents();
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        public ActiLumeModeGroupData(ActiLumeModeGroupData other, bool? fullFeatureFunctionality = null) : this(other.Name, other.ReadableName)
        {
            // The chained constructor has already built and subscribed a fresh set of parameters,
            // so Copy only moves values across; the fullFeatureFunctionality argument is not used
            // here.
            Copy(other);
        }

        /// <summary>
        /// Returns the occupancy mode value
        /// </summary>
        public Parameter<int> OccupancyMode { get; } = new Parameter<int>(nameof(OccupancyMode));

        /// <summary>
        /// Returns the daylight offset value
        /// </summary>
        public Parameter<int> DaylightOffset { get; } = new Parameter<int>(nameof(DaylightOffset), "", true)
        {
            Unit = FeatureGenericStrings.ViewModel_Percentage
        };

        /// <summary>
        /// Returns the daylight override value
        /// </summary>
        public Parameter<bool> DaylightOverride { get; } = new Parameter<bool>(nameof(DaylightOverride));

        /// <summary>
        /// Returns the daylight switching value
        /// </summary>
        public Parameter<bool> DaylightSwitching { get; } = new Parameter<bool>(nameof(DaylightSwitching));

        /// <summary>
        /// Returns the daylight regulation value
        /// </summary>
        public Parameter<bool> DaylightRegulation { get; } = new Parameter<bool>(nameof(DaylightRegulation));

        /// <summary>
        /// Returns the activate daylight regulation value
        /// </summary>
        public Parameter<bool> ActivateDaylightRegulation { get; } = new Parameter<bool>(nameof(ActivateDaylightRegulation));

        /// <summary>
        /// Returns if this group's groupData is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                bool isValid = true;
                foreach (Parameter param in _params.Values)
                {
                    // Every parameter is checked with no early exit, so one invalid parameter
                    // makes the whole group invalid.
                    isValid &= param.IsValid;
                }
                return isValid;
            }
        }

        /// <summary>
        /// Returns the group's parameters
        /// </summary>
        internal Dictionary<string, Parameter> Parameters { get { return _params; } }

        /// <summary>
        /// Copies the data from the other parameter over to this one
        /// </summary>
        public override void Copy(Parameter other)
        {
            // Throws InvalidCastException if other is a different Parameter type.
            ActiLumeModeGroupData otherGroupData = (ActiLumeModeGroupData)other;

            // Without detaching first, each of the six copies would raise its own change event;
            // the group raises a single one after all values are in place.
            UnsubscribeEvents();

            OccupancyMode.Copy(otherGroupData.OccupancyMode);
            DaylightOffset.Copy(otherGroupData.DaylightOffset);
            DaylightOverride.Copy(otherGroupData.DaylightOverride);
            DaylightSwitching.Copy(otherGroupData.DaylightSwitching);
            DaylightRegulation.Copy(otherGroupData.DaylightRegulation);
            ActivateDaylightRegulation.Copy(otherGroupData.ActivateDaylightRegulation);

            SubscribeEvents();

            // The single notification is sent after resubscribing so listeners see the fully
            // copied state.
            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
        }

        /// <summary>
        /// Checks that another parameter is not null and then compares its values against this one
        /// </summary>
        public override bool Equals(Parameter other)
        {
            // A null or differently typed parameter gives false rather than an exception.
            ActiLumeModeGroupData otherParameter = other as ActiLumeModeGroupData;

            if (otherParameter is null)
            {
                return false;
            }

            bool result = true;

            //iterate through the dictionary and check the values in both this and the other parameter
            foreach (KeyValuePair<string, Parameter> parameter in _params)
            {
                // Indexing by this group's keys relies on both groups building the same map in
                // AddParameters; a missing key would throw KeyNotFoundException.
                result &= parameter.Value.Equals(otherParameter._params[parameter.Key]);
            }

            return result;
        }

        /// <summary>
        /// Custom output string
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            // The value follows the fixed text with no separator, so a mode of 2 prints as
            // "OccupancyMode : use value change2".
            result += string.Format($"{OccupancyMode.Name}" + @" : use value change" + $"{OccupancyMode.Value}" + Environment.NewLine);
            result += string.Format($"{DaylightOffset.Name}" + @" : use value change" + $"{DaylightOffset.Value}" + Environment.NewLine);
            result += string.Format($"{DaylightOverride.Name}" + @" : use value change" + $"{DaylightOverride.Value}" + Environment.NewLine);
            result += string.Format($"{DaylightSwitching.Name}" + @" : use value change" + $"{DaylightSwitching.Value}" + Environment.NewLine);
            result += string.Format($"{DaylightRegulation.Name}" + @" : use value change" + $"{DaylightRegulation.Value}" + Environment.NewLine);
            result += string.Format($"{ActivateDaylightRegulation.Name}" + @" : use value change" + $"{ActivateDaylightRegulation.Value}" + Environment.NewLine);
            return result;
        }

        /// <summary>
        /// Clones this mode group data with it's current information
        /// </summary>
        public override object Clone()
        {
            // Goes through the copy constructor, so the clone owns new parameter instances rather
            // than sharing this group's.
            return new ActiLumeModeGroupData(this);
        }

        /// <summary>
        /// Clips the group data
        /// </summary>
        public override void Clip()
        {
            foreach (Parameter param in _params.Values)
            {
                param.Clip();
            }
            // The group's status and message are rebuilt from all children after clipping, so the
            // group reflects the clipped values.
            _status = ViewModelUtility.GetCombinedStatus(_params.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Validates the ModeGroup
        /// </summary>
        public override void Validate()
        {
            foreach (Parameter param in _params.Values)
            {
                param.Validate();
            }
            // As in Clip, the group status is recomputed only after every child has validated.
            _status = ViewModelUtility.GetCombinedStatus(_params.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Serializes the ModeGroup data
        /// </summary>
        public override SerializedFeatureItemData Serialize()
        {
            // The item is keyed by the readable name, and the children follow in map insertion
            // order.
            SerializedFeatureItemData result = new SerializedFeatureItemData(ReadableName, "", "", null);

            foreach (Parameter param in _params.Values)
            {
                result.ItemValues.Add(param.Serialize());
            }

            return result;
        }

        /// <summary>
        /// Invokes the change in the parameter
        /// </summary>
        private void OnDescendantParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Child changes are forwarded with the child's property name, so listeners of the
            // group see which property changed.
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }


        /// <summary>
        /// Subscribes accordingly
        /// </summary>
        private void SubscribeEvents()
        {
            foreach (Parameter param in _params.Values)
            {
                // Calling this twice without unsubscribing would attach the handler twice and
                // forward each change twice.
                param.ParameterChanged += OnDescendantParameterChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from the parameters' change events
        /// </summary>
        private void UnsubscribeEvents()
        {
            foreach (Parameter param in _params.Values)
            {
                param.ParameterChanged -= OnDescendantParameterChanged;
            }
        }

        /// <summary>
        /// Keys are the property names; adding a duplicate name throws ArgumentException.
        /// </summary>
        private void AddParameters()
        {
            _params.Add(nameof(OccupancyMode), OccupancyMode);
            _params.Add(nameof(DaylightOffset), DaylightOffset);
            _params.Add(nameof(DaylightOverride), DaylightOverride);
            _params.Add(nameof(DaylightSwitching), DaylightSwitching);
            _params.Add(nameof(DaylightRegulation), DaylightRegulation);
            _params.Add(nameof(ActivateDaylightRegulation), ActivateDaylightRegulation);
        }
    }
}
