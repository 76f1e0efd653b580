using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace FeatureAocDualChannel
{
    /// <summary>
    /// Represents an Aoc channel
    /// </summary>
    public class AocChannel : Parameter
    {
        #region Members
        /// <summary>
        /// Holds every child parameter so Clip, Validate and the event wiring loop over one
        /// collection; Channel is currently its only entry.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Parameter<int> _channel;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AocChannel"/> class.
        /// </summary>
        /// <param name="minValue">The minimum value of the channel.</param>
        /// <param name="maxValue">The maximum value of the channel.</param>
        /// <param name="value">The value of the channel.</param>
        public AocChannel(int minValue, int maxValue, int value)
            : base(AocDualChannelParameters.AocChannel, string.Empty)
        {
            // The name passed here is ProtocolMetadata.Parameter, not the channel name, so
            // Channel.Serialize writes its data under that name.
            _channel = new Parameter<int>(ProtocolMetadata.Parameter, string.Empty) { Min = minValue, Max = maxValue, Value = value };

            _parameters.Add(AocDualChannelParameters.AocChannel, _channel);

            // Subscribes only after the dictionary is filled, so every child entry gets the change
            // handler.
            ActionCheckConditions();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AocChannel"/> class.
        /// </summary>
        /// <param name="other">The other AocChannel to copy.</param>
        public AocChannel(AocChannel other)
            : base(other.Name, other.ReadableName)
        {
            // _parameters is still empty at this point, so this call detaches nothing.
            DeinitializeFeature();

            // Cloning keeps the copy from sharing the source's Channel, so later edits and event
            // subscriptions stay separate.
            _channel = (Parameter<int>)other.Channel.Clone();
            // Carries over the last combined status and message without validating again.
            _status = other.Status;
            _message = other.StatusMessage;
            _parameters.Add(AocDualChannelParameters.AocChannel, _channel);

            // The copy listens to its own cloned channel and not to the source's.
            ActionCheckConditions();
        }
        #endregion

        #region Events
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Channel.
        /// </summary>
        public Parameter<int> Channel
        {
            get
            {
                return _channel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Validity depends only on the channel value, not on the stored combined status.
                return Channel.IsValid;
            }
        }
        #endregion

        #region IParameter interface

        #region Methods

        /// <summary>
        /// Clone instance.
        /// </summary>
        /// <returns>Returns clone instance of this object.</returns>
        public override object Clone()
        {
            return new AocChannel(this);
        }

        /// <summary>
        /// Clips all parameters and updates the combined status and message.
        /// </summary>
        public override void Clip()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            // Status and message are recomputed from all children after clipping, so a clipped
            // value can clear an earlier error.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Serialize this instance.
        /// </summary>
        /// <returns>Returns a serialized object representing this instance.</returns>
        public override SerializedFeatureItemData Serialize()
        {
            // The wrapper adds nothing to the serialized form; only the channel parameter is
            // written.
            return Channel.Serialize();
        }

        /// <summary>
        /// Validates all parameters and updates the combined status and message.
        /// </summary>
        public override void Validate()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Copy the specified value.
        /// </summary>
        /// <param name="other">The parameter to copy.</param>
        public override void Copy(Parameter other)
        {
            // Any parameter that is not an AocChannel is ignored without an error.
            var value = other as AocChannel;
            if (value != null)
            {
                // Only the channel data is copied; status and message keep their current values
                // until the next Validate or Clip.
                Channel.Copy(value.Channel);
            }
        }

        /// <summary>
        /// Equals the specified value.
        /// </summary>
        /// <param name="other">The parameter to compare.</param>
        /// <returns> True if nothing changed compared to other instance, false otherwise </returns>
        public override bool Equals(Parameter other)
        {
            var value = other as AocChannel;
            return value != null && Channel.Equals(value.Channel);
        }
        #endregion
        #endregion

        #region Event handler
        private void Parameter_ParameterChanged(object sender, ParameterChangedEventArgs parameterChangedEventArgs)
        {
            // A child's status or status message change is reported upward as such, so validation that
            // sets a status does not start validation again; every other change as a Value change.
            var changed = parameterChangedEventArgs.PropertyThatChanged;
            InvokeParameterChanged(changed == ParameterChangedEventArgs.PropertyName.Status || changed == ParameterChangedEventArgs.PropertyName.StatusMessage
                ? changed
                : ParameterChangedEventArgs.PropertyName.Value);
        }
        #endregion

        #region Action methods
        private void ActionCheckConditions()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged += Parameter_ParameterChanged;
            }

        }

        private void DeinitializeFeature()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= Parameter_ParameterChanged;
            }

        }
        #endregion
    }
}
