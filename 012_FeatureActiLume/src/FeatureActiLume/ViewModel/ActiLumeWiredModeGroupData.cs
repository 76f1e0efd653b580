using System;
using System.Collections.Generic;
using System.Linq;

using FeatureActiLume.ViewModelDefaults;

using FeatureGenerics.ViewModel;

namespace FeatureActiLume.ViewModel
{
    /// <summary>
    ///     A parameter that contains the ActiLume wired specific mode view model. 
    /// </summary>
    public partial class ActiLumeWiredModeGroupData : Parameter
    {
        /// <summary>
        ///     List containing all parameters of the mode.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters;

        /// <summary>
        ///     Occupancy mode parameter
        /// </summary>
        private readonly Parameter<int> _occupancyMode;

        /// <summary>
        ///     Daylight override parameter
        /// </summary>
        private readonly Parameter<bool> _daylightOverride;

        /// <summary>
        ///     Daylight switching parameter
        /// </summary>
        private readonly Parameter<bool> _daylightSwitching;
         
        /// <summary>
        ///     Daylight regulation parameter
        /// </summary>
        private readonly Parameter<bool> _daylightRegulation;

        /// <summary>
        ///     Daylight regulation offset parameter
        /// </summary>
        private readonly Parameter<int> _daylightOffset;

        /// <summary>
        ///     Switch on point parameter
        /// </summary>
        private readonly Parameter<int> _switchOnLevel;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiLumeWiredModeGroupData"/> class. 
        /// </summary>
        /// <param name="name">
        ///     Name of the parameter-container
        /// </param>
        /// <param name="readableName">
        ///     Readable name of the parameter-container.
        /// </param>
        public ActiLumeWiredModeGroupData(string name, string readableName = "")
            : base(name, readableName)
        {
            _parameters = new Dictionary<string, Parameter>();
            _occupancyMode = new Parameter<int>(nameof(OccupancyMode));
            _daylightOverride = new Parameter<bool>(nameof(DaylightOverride));
            _daylightSwitching = new Parameter<bool>(nameof(DaylightSwitching));
            _daylightRegulation = new Parameter<bool>(nameof(DaylightRegulation));
            _daylightOffset = new Parameter<int>(nameof(DaylightOffset));
            _switchOnLevel = new Parameter<int>(nameof(SwitchOnLevel));
            // Each parameter is registered under the name of its public property, so Equals can
            // look up the same entry in another instance by key. A second Add with an existing key
            // throws.
            _parameters.Add(nameof(OccupancyMode), _occupancyMode);
            _parameters.Add(nameof(DaylightOffset), _daylightOffset);
            _parameters.Add(nameof(DaylightOverride), _daylightOverride);
            _parameters.Add(nameof(DaylightSwitching), _daylightSwitching);
            _parameters.Add(nameof(DaylightRegulation), _daylightRegulation);
            _parameters.Add(nameof(SwitchOnLevel), _switchOnLevel);

            // Ranges come from the keys of the defaults tables. For example, keys 0..3 give Min 0
            // and Max 3. Min() throws on an empty table, so both tables must hold at least one
            // entry.
            var modes = ActiLumeWiredModeViewModelDefaults.OccupancyModes;
            _occupancyMode.Min = modes.Keys.Min();
            _occupancyMode.Max = modes.Keys.Max();
            var regulationOffsets = ActiLumeWiredModeViewModelDefaults.DaylightRegulationOffsets;
            _daylightOffset.Min = regulationOffsets.Keys.Min();
            _daylightOffset.Max = regulationOffsets.Keys.Max();
            _switchOnLevel.Min = ActiLumeWiredModeViewModelDefaults.MinSwitchOnLevel;
            _switchOnLevel.Max = ActiLumeWiredModeViewModelDefaults.MaxSwitchOnLevel;

            // Subscription comes last, after all parameters are registered, because only
            // parameters already in the dictionary get a handler.
            SubscribeParameter();
        }

        /// <summary>
        ///     Occupancy mode parameter.
        /// </summary>
        public Parameter<int> OccupancyMode => _occupancyMode;

        /// <summary>
        ///     Daylight override parameter
        /// </summary>
        public Parameter<bool> DaylightOverride => _daylightOverride;

        /// <summary>
        ///     Daylight switching parameter
        /// </summary>
        public Parameter<bool> DaylightSwitching => _daylightSwitching;

        /// <summary>
        ///     Daylight regulation parameter
        /// </summary>
        public Parameter<bool> DaylightRegulation => _daylightRegulation;

        /// <summary>
        ///     Daylight regulation offset parameter
        /// </summary>
        public Parameter<int> DaylightOffset => _daylightOffset;

        /// <summary>
        ///     Switch on level parameter
        /// </summary>
        public Parameter<int> SwitchOnLevel => _switchOnLevel;

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // The loop uses &= rather than returning early, so every parameter's IsValid
                // getter is always evaluated. An empty dictionary counts as valid.
                var isValid = true;
                foreach (var parameter in _parameters.Values)
                {
                    isValid &= parameter.IsValid;
                }

                return isValid;
            }
        }

        /// <summary>
        ///     Property to access dictionary containing all parameters from the mode.
        /// </summary>
        internal Dictionary<string, Parameter> ParametersByName => _parameters;

        /// <inheritdoc/>
        public override void Copy(Parameter other)
        {
            // A direct cast means a Parameter of any other type throws InvalidCastException
            // instead of being ignored.
            var mode = (ActiLumeWiredModeGroupData)other;
            // Handlers are detached during the copy so that the six per-parameter copies do not
            // each raise a forwarded change. A single All notification follows once every value is
            // in place.
            UnsubscribeParameter();
            _occupancyMode.Copy(mode.OccupancyMode);
            _daylightOverride.Copy(mode.DaylightOverride);
            _daylightSwitching.Copy(mode.DaylightSwitching);
            _daylightRegulation.Copy(mode.DaylightRegulation);
            _daylightOffset.Copy(mode.DaylightOffset);
            _switchOnLevel.Copy(mode.SwitchOnLevel);
            SubscribeParameter();
            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.All);
        }

        /// <inheritdoc/>
        public override bool Equals(Parameter other)
        {
            // This check also returns false for null, so the lookup below never dereferences a
            // null other.
            if (!(other is ActiLumeWiredModeGroupData mode))
            {
                return false;
            }

            var equals = true;
            foreach (var pair in _parameters)
            {
                // The indexer throws KeyNotFoundException if the other instance lacks a key. That
                // cannot happen while both are built by the same constructor. Comparison continues
                // through all entries rather than stopping at the first mismatch.
                equals &= pair.Value.Equals(mode.ParametersByName[pair.Key]);
            }

            return equals;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            var tag = string.Empty;
            // One "Name:Value" line per parameter, each ending with Environment.NewLine, including
            // the last.
            tag += string.Format($"{OccupancyMode.Name}:{OccupancyMode.Value}{Environment.NewLine}");
            tag += string.Format($"{DaylightOverride.Name}:{DaylightOverride.Value}{Environment.NewLine}");
            tag += string.Format($"{DaylightSwitching.Name}:{DaylightSwitching.Value}{Environment.NewLine}");
            tag += string.Format($"{DaylightRegulation.Name}:{DaylightRegulation.Value}{Environment.NewLine}");
            tag += string.Format($"{DaylightOffset.Name}:{DaylightOffset.Value}{Environment.NewLine}");
            tag += string.Format($"{SwitchOnLevel.Name}:{SwitchOnLevel.Value}{Environment.NewLine}");

            return tag;
        }

        /// <inheritdoc/>
        public override object Clone()
        {
            // Cloning goes through a copy constructor taking this instance, not through Copy, so
            // no change event is raised on the clone.
            return new ActiLumeWiredModeGroupData(this);
        }

        /// <inheritdoc/>
        public override void Clip()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            // The combined status and message are recomputed after clipping, because clipping may
            // have changed the values they depend on.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        ///     Validates parameters
        /// </summary>
        public override void Validate()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            // The aggregate status is computed only after every parameter has validated itself, so
            // it reflects their fresh results.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <inheritdoc/>
        public override SerializedFeatureItemData Serialize()
        {
            // Values are added in dictionary enumeration order. A reader of this data should match
            // items by name, not position.
            var serializedData = new SerializedFeatureItemData(ReadableName);
            foreach (var parameter in _parameters.Values)
            {
                serializedData.ItemValues.Add(parameter.Serialize());
            }

            return serializedData;
        }

        /// <summary>
        ///     Subscribes to the change events of all parameters.
        /// </summary>
        private void SubscribeParameter()
        {
            foreach (var parameter in _parameters.Values)
            {
                // Subscribe and Unsubscribe must stay paired. Calling Subscribe twice adds the
                // handler twice, and each change would then be forwarded twice.
                parameter.ParameterChanged += ParameterChanged;
            }
        }

        /// <summary>
        ///     Unsubscribes from the change events of all parameters.
        /// </summary>
        private void UnsubscribeParameter()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= ParameterChanged;
            }
        }

        /// <summary>
        ///     Method which fires if any <see cref="Parameter"/> of the view model has changed so that the change can be
        ///     forwarded.
        /// </summary>
        /// <param name="sender">
        ///     Invoking Parameter.
        /// </param>
        /// <param name="eventArgs">
        ///     Event data.
        /// </param>
        private void ParameterChanged(
            object sender,
            ParameterChangedEventArgs eventArgs
        )
        {
            // The changed property name is forwarded unchanged, so listeners on the group see
            // which inner parameter changed.
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }
    }
}
