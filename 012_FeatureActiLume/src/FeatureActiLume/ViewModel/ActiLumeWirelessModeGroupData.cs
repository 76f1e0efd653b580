using System.Collections.Generic;
using System.Linq;
using FeatureActiLume.ViewModelDefaults;
using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    /// Grouping class to contain the single value view model.
    /// </summary>
    public partial class ActiLumeWirelessModeGroupData : Parameter
    {
        /// <summary>
        /// Creates a new instance of <see cref="ActiLumeWirelessModeGroupData"/> with default values.
        /// </summary>
        public ActiLumeWirelessModeGroupData() : base(ActiLumeWirelessModeConstants.OCCUPANCY_MODE_GROUP_NAME, "")
        {
            // The parameter's range and start value come from the keys of the occupancy mode
            // table, so adding or removing a mode there moves Min, Max and the default without any
            // change here.
            Dictionary<int, string> occupancyModes = ActiLumeWirelessModeViewModelDefaults.OccupancyModes;
            _occupancyMode.Min = occupancyModes.Keys.Min();
            _occupancyMode.Max = occupancyModes.Keys.Max();
            // Starts at the smallest key; an empty table would make Min() throw here, so the table
            // needs at least one entry.
            _occupancyMode.Value = occupancyModes.Keys.Min();
            // Parameters must be registered before handlers are attached, because AddEventHandlers
            // only walks what is in _parameters.
            AddParameters();
            AddEventHandlers();
        }

        /// <summary>
        /// The occupancy mode.
        /// </summary>
        public Parameter<int> OccupancyMode => _occupancyMode;

        /// <summary>
        /// The backing field for <see cref="OccupancyMode"/>.
        /// </summary>
        private readonly Parameter<int> _occupancyMode = new Parameter<int>(ActiLumeWirelessModeConstants.OCCUPANCY_MODE_NAME);

        /// <summary>
        /// The readable parameters for this class.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = [];

        /// <summary>
        /// The readable parameters for this class, keyed by name.
        /// </summary>
        internal Dictionary<string, Parameter> Parameters => _parameters;

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // Starts true so a group with no parameters counts as valid; every parameter is
                // checked even after one fails.
                bool isValid = true;
                foreach (Parameter parameter in _parameters.Values)
                {
                    isValid &= parameter.IsValid;
                }
                return isValid;
            }
        }

        /// <inheritdoc/>
        public override void Copy(Parameter other)
        {
            // Throws InvalidCastException if other is a different Parameter type, unlike Equals,
            // which returns false.
            ActiLumeWirelessModeGroupData otherGroup = (ActiLumeWirelessModeGroupData)other;
            // Handlers are detached during the copy so the child's change event is not relayed;
            // one Value change is raised afterwards instead.
            RemoveEventHandlers();
            _occupancyMode.Copy(otherGroup.OccupancyMode);
            AddEventHandlers();
            InvokeParameterChanged(FeatureGenerics.ViewModel.ParameterChangedEventArgs.PropertyName.Value);
        }

        /// <inheritdoc/>
        public override bool Equals(Parameter other)
        {
            if (other is not ActiLumeWirelessModeGroupData otherGroup)
            {
                return false;
            }

            bool equals = true;
            foreach (KeyValuePair<string, Parameter> pair in _parameters)
            {
                // The other group's dictionary is indexed by this group's keys, so both must hold
                // the same parameter names or this throws KeyNotFoundException.
                equals &= pair.Value.Equals(otherGroup.Parameters[pair.Key]);
            }
            return equals;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string outputString = string.Empty;
            outputString += $"{_occupancyMode.Name}:{System.Environment.NewLine}    Value: {_occupancyMode.Value}{System.Environment.NewLine}";
            return outputString;
        }

        /// <inheritdoc/>
        public override object Clone()
        {
            // Relies on a copy constructor that is not in this file.
            return new ActiLumeWirelessModeGroupData(this);
        }

        /// <inheritdoc/>
        public override void Clip()
        {
            foreach (Parameter parameterValue in _parameters.Values)
            {
                parameterValue.Clip();
            }
            // Status and message are recomputed from the clipped parameters so the group reflects
            // the children's new state.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <inheritdoc/>
        public override void Validate()
        {
            foreach (Parameter parameterValue in _parameters.Values)
            {
                parameterValue.Validate();
            }
            // Same recombination as Clip, so the group status always follows the last pass over
            // its parameters.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <inheritdoc/>
        public override SerializedFeatureItemData Serialize()
        {
            // Only the readable name is set on the group item; each parameter adds its own
            // serialized entry.
            SerializedFeatureItemData serialized = new(ReadableName, "", "", null);
            foreach (Parameter parameterValue in _parameters.Values)
            {
                serialized.ItemValues.Add(parameterValue.Serialize());
            }
            return serialized;
        }

        /// <summary>
        /// An event handler that relays the ParameterChanged event from an individual parameter.
        /// </summary>
        private void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Forwards the child's changed property name so listeners see which aspect changed on
            // the group.
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }

        /// <summary>
        /// Adds the <see cref="Parameter"/> objects to the <see cref="_parameters"/> map.
        /// </summary>
        private void AddParameters()
        {
            _parameters.Add(ActiLumeWirelessModeConstants.OCCUPANCY_MODE_NAME, _occupancyMode);
        }

        /// <summary>
        /// Adds event handlers to all values in <see cref="_parameters"/>
        /// </summary>
        private void AddEventHandlers()
        {
            foreach (Parameter parameterValue in _parameters.Values)
            {
                parameterValue.ParameterChanged += ParameterChanged;
            }
        }

        /// <summary>
        /// Removes event handlers from all values in <see cref="_parameters"/>
        /// </summary>
        private void RemoveEventHandlers()
        {
            foreach (Parameter parameterValue in _parameters.Values)
            {
                parameterValue.ParameterChanged -= ParameterChanged;
            }
        }
    }
}
