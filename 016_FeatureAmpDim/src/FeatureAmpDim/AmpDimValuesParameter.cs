/*
 * Groups four integer settings (start and stop level, start and stop voltage) into one composite
 * parameter that acts as a single unit for validation, clipping, copying, equality and
 * serialization. Each child is held both in its own field and in a keyed dictionary, and every
 * bulk operation walks that dictionary. Child change events are forwarded upward, so listeners of
 * the composite hear about any child edit. The dictionary must be filled before handlers are
 * attached, because attaching walks it, and both constructors keep that order.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureAmpDim
{
    public class AmpDimValuesParameter : Parameter
    {
        /// <summary>
        /// Keyed by the child names. IsValid, Clip, Validate, Equals, Serialize and the handler
        /// wiring use this rather than the fields, so a child left out of AddParameters would be
        /// skipped by all of them.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters;

        private readonly Parameter<int> _stopVoltage;
        private readonly Parameter<int> _stopLevel;
        private readonly Parameter<int> _startVoltage;
        private readonly Parameter<int> _startLevel;

        public AmpDimValuesParameter() : base(ParameterKeys.BaseParameterName)
        {
            // The levels are bounded by the device percentage range and start at the percent step;
            // the two voltages get no bounds or value in this constructor.
            _startLevel = new Parameter<int>(AmpDimDefaultParameterNames.StartLevel);
            _startLevel.Min = FeatureGenericsConstants.DeviceMinDevicePercentage;
            _startLevel.Max = FeatureGenericsConstants.DeviceMaxDevicePercentage;
            _startLevel.Value = FeatureGenericsConstants.DevicePercentStep;

            _startVoltage = new Parameter<int>(AmpDimDefaultParameterNames.StartVoltage);

            _stopLevel = new Parameter<int>(AmpDimDefaultParameterNames.StopLevel);
            _stopLevel.Min = FeatureGenericsConstants.DeviceMinDevicePercentage;
            _stopLevel.Max = FeatureGenericsConstants.DeviceMaxDevicePercentage;
            _stopLevel.Value = FeatureGenericsConstants.DevicePercentStep;

            _stopVoltage = new Parameter<int>(AmpDimDefaultParameterNames.StopVoltage);

            // Filled only after all four fields exist, since AddParameters reads them.
            _parameters = new Dictionary<string, Parameter>();
            AddParameters();
            
            AttachParameterChangedEventHandlers();
        }

        /// <summary>
        /// Copy constructor used by Clone. Each field holds the Clone result of the source's child,
        /// and the handlers attach to these objects rather than to the source's children.
        /// </summary>
        public AmpDimValuesParameter(AmpDimValuesParameter values) : base(values.Name)
        {
            _parameters = new Dictionary<string, Parameter>();

            _stopVoltage = (Parameter<int>)values.StopVoltage.Clone();
            _stopLevel = (Parameter<int>)values.StopLevel.Clone();
            _startVoltage = (Parameter<int>)values.StartVoltage.Clone();
            _startLevel = (Parameter<int>)values.StartLevel.Clone();

            AddParameters();

            AttachParameterChangedEventHandlers();
        }

        public Parameter<int> StopVoltage
        {
            get { return _stopVoltage; }
        }

        public Parameter<int> StopLevel
        {
            get { return _stopLevel; }
        }

        public Parameter<int> StartVoltage
        {
            get { return _startVoltage; }
        }

        public Parameter<int> StartLevel
        {
            get { return _startLevel; }
        }

        public override bool IsValid
        {
            get
            {
                // Uses &= rather than returning early, so every child's IsValid is read; with four
                // children the result is true only if all four are.
                bool valid = true;
                foreach (Parameter parameter in _parameters.Values)
                {
                    valid &= parameter.IsValid;
                }
                return valid;
            }
        }

        internal Dictionary<string, Parameter> Parameters { get { return _parameters; } }

        public override string ToString()
        {
            string text = string.Empty;
            text += string.Format(StopVoltage.Name + ": " + StopVoltage.Value + Environment.NewLine);
            text += string.Format(StopLevel.Name + ": " + StopLevel.Value + Environment.NewLine);
            text += string.Format(StartVoltage.Name + ": " + StartVoltage.Value + Environment.NewLine);
            text += string.Format(StartLevel.Name + ": " + StartLevel.Value + Environment.NewLine);

            return text;
        }

        /// <summary>
        /// Copies into the existing child objects rather than replacing them, so code holding
        /// StopVoltage and the others keeps its references. Handlers are detached first so the four
        /// child copies raise no forwarded events, and one Value change is raised at the end
        /// instead. The explicit cast throws InvalidCastException if other is not this type.
        /// </summary>
        public override void Copy(Parameter other)
        {
            AmpDimValuesParameter values = (AmpDimValuesParameter)other;

            // detach event handlers while copying
            DetachParameterChangedEventHandlers();

            _stopVoltage.Copy(values.StopVoltage);
            _stopLevel.Copy(values.StopLevel);
            _startVoltage.Copy(values.StartVoltage);
            _startLevel.Copy(values.StartLevel);
            
            // Status and message are taken from the source as they are, not recomputed.
            Status = values.Status;
            StatusMessage = values.StatusMessage;
            
            // attach event handlers after copying
            AttachParameterChangedEventHandlers();

            // now raise the change event
            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
        }

        public override object Clone()
        {
            return new AmpDimValuesParameter(this);
        }

        public override bool Equals(Parameter other)
        {
            // A null or differently typed argument gives false instead of throwing.
            AmpDimValuesParameter pother = other as AmpDimValuesParameter;
            if (pother == null)
            {
                return false;
            }

            bool equals = true;
            foreach (KeyValuePair<string, Parameter> par in _parameters) 
            {
                // The lookup by key relies on both instances having been filled by AddParameters
                // with the same four keys.
                equals &= par.Value.Equals(pother.Parameters[par.Key]);
            }

            return equals;
        }

        public override void Clip()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            // Folds the children's statuses into this composite's own status, and
            // GetCombinedStatus writes the combined message through the ref argument.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override void Validate()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            // Same combination as in Clip, done after each child has validated itself.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override SerializedFeatureItemData Serialize()
        {
            // One entry under the composite's ReadableName, holding one serialized item per child.
            SerializedFeatureItemData serializedDataContext = new SerializedFeatureItemData(ReadableName);

            foreach (Parameter parameter in _parameters.Values)
            {
                serializedDataContext.ItemValues.Add(parameter.Serialize());
            }

            return serializedDataContext;
        }

        private void AttachParameterChangedEventHandlers()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged += OnParameterChanged;
            }
        }

        private void DetachParameterChangedEventHandlers()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= OnParameterChanged;
            }
        }

        /// <summary>
        /// Passes the child's changed property name on unchanged, so a Value change on a level
        /// reaches listeners as a Value change of the composite.
        /// </summary>
        private void OnParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so the four names must differ
        /// and this must run only once per instance.
        /// </summary>
        private void AddParameters()
        {
            _parameters.Add(ParameterKeys.StopVoltageKey, _stopVoltage);
            _parameters.Add(ParameterKeys.StopLevelKey, _stopLevel);
            _parameters.Add(ParameterKeys.StartVoltageKey, _startVoltage);
            _parameters.Add(ParameterKeys.StartLevelKey, _startLevel);
        }

        /// <summary>
        /// Each key is the same default name that the first constructor gives the matching child.
        /// </summary>
        private static class ParameterKeys
        {
            public static string BaseParameterName
            {
                get { return AmpDimDefaultParameterNames.AmpDimValues; }
            }

            public static string StopVoltageKey
            {
                get { return AmpDimDefaultParameterNames.StopVoltage; }
            }

            public static string StopLevelKey
            {
                get { return AmpDimDefaultParameterNames.StopLevel; }
            }

            public static string StartVoltageKey
            {
                get { return AmpDimDefaultParameterNames.StartVoltage; }
            }

            public static string StartLevelKey
            {
                get { return AmpDimDefaultParameterNames.StartLevel; }
            }
        }
    }
}
