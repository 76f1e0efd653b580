using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace FeatureCodedLightPwm
{
    /// <summary>
    /// The offset
    /// </summary>
    public class Offset : Parameter
    {
        /// <summary>
        /// The parameters
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        /// <summary>
        /// The minus one
        /// </summary>
        private readonly Parameter<short> _minusOne;
        /// <summary>
        /// The minus h
        /// </summary>
        private readonly Parameter<short> _minusH;
        /// <summary>
        /// The zero
        /// </summary>
        private readonly Parameter<short> _zero;
        /// <summary>
        /// The plus h
        /// </summary>
        private readonly Parameter<short> _plusH;
        /// <summary>
        /// The plus one
        /// </summary>
        private readonly Parameter<short> _plusOne;

        /// <summary>
        /// Gets the minus one.
        /// </summary>
        /// <value>The minus one.</value>
        public Parameter<short> MinusOne => _minusOne;
        /// <summary>
        /// Gets the minus h.
        /// </summary>
        /// <value>The minus h.</value>
        public Parameter<short> MinusH => _minusH;
        /// <summary>
        /// Gets the zero.
        /// </summary>
        /// <value>The zero.</value>
        public Parameter<short> Zero => _zero;
        /// <summary>
        /// Gets the plus h.
        /// </summary>
        /// <value>The plus h.</value>
        public Parameter<short> PlusH => _plusH;
        /// <summary>
        /// Gets the plus one.
        /// </summary>
        /// <value>The plus one.</value>
        public Parameter<short> PlusOne => _plusOne;
        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        public Dictionary<string, Parameter> Parameters => _parameters;

        /// <summary>
        /// Gets the status message.
        /// </summary>
        /// <value>The status message.</value>
        public override string StatusMessage => _parameters.Values.Aggregate(string.Empty, (current, parameter) => current + parameter.StatusMessage);
        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public override bool IsValid => _parameters.Values.Aggregate(true, (current, parameter) => current & parameter.IsValid);

        /// <summary>
        /// Initializes a new instance of the <see cref="Offset"/> class.
        /// </summary>
        public Offset()
            : base(Strings.Offset, string.Empty)
        {
            _minusOne = new Parameter<short>(FeatureSet.CodedLightPwm.PwmOffsetMinusOne, Strings.MinusOneCodedLight);
            _minusH = new Parameter<short>(FeatureSet.CodedLightPwm.PwmOffsetMinusH, Strings.MinusHalf);
            _zero = new Parameter<short>(FeatureSet.CodedLightPwm.PwmOffsetZero, Strings.ZeroCodedLight);
            _plusH = new Parameter<short>(FeatureSet.CodedLightPwm.PwmOffsetPlusH, Strings.PlusHalf);
            _plusOne = new Parameter<short>(FeatureSet.CodedLightPwm.PwmOffsetPlusOne, Strings.PlusOne);
            // Subscribe reads _parameters, so the five values must be registered in the dictionary
            // first; calling Subscribe before this would attach no handlers.
            InitParameters();
            Subscribe();
            _minusOne.Min = 33;
            _minusOne.Max = 32;
            _minusH.Min = 33;
            _minusH.Max = 0x20;
            _zero.Min = 33;
            _zero.Max = 0x20;
            _plusH.Min = 33;
            _plusH.Max = 0x20;
            _plusOne.Min = 33;
            _plusOne.Max = 0x20;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Offset"/> class.
        /// </summary>
        /// <param name="offset">The offset.</param>
        public Offset(Offset offset)
            : base(offset.Name, string.Empty)
        {
            Unsubscribe();
            // Each value is cloned rather than shared, so later edits to the copy never change the
            // source offset's values.
            _minusOne = (Parameter<short>)offset.MinusOne.Clone();
            _minusH = (Parameter<short>)offset.MinusH.Clone();
            _zero = (Parameter<short>)offset.Zero.Clone();
            _plusH = (Parameter<short>)offset.PlusH.Clone();
            _plusOne = (Parameter<short>)offset.PlusOne.Clone();
            // Status and message are taken from the source as they stand, without re-validating,
            // so the copy reports exactly what the source last reported.
            _status = offset.Status;
            _message = offset.StatusMessage;
            // The dictionary is filled only after the clones exist, so its entries point at this
            // instance's own values, not at the source's.
            InitParameters();
            // Handlers go on the cloned values, so changes to the copy raise this instance's
            // change event and never the source's.
            Subscribe();
        }

        /// <summary>
        /// Gets the clone.
        /// </summary>
        /// <returns>Parameter.</returns>
        public override object Clone()
        {
            return new Offset(this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(Parameter other)
        {
            // Any non-Offset argument, including null, compares unequal.
            var offset = other as Offset;
            if (offset == null)
            {
                return false;
            }
            var result = true;
            // Every key is looked up in the other offset's dictionary; both instances register the
            // same five keys in InitParameters, so the lookup finds a match.
            foreach (var pair in _parameters)
            {
                // The loop does not stop at the first mismatch; the result is true only if all
                // five values are equal.
                result &= pair.Value.Equals(offset.Parameters[pair.Key]);
            }
            return result;
        }

        /// <summary>
        /// Copies the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        public override void Copy(Parameter other)
        {
            // The direct cast throws for any argument that is not an Offset, unlike Equals, which
            // returns false.
            var offset = (Offset)other;
            // Handlers are detached during the five copies so that each copy does not raise its
            // own change event.
            Unsubscribe();
            _minusOne.Copy(offset.MinusOne);
            _minusH.Copy(offset.MinusH);
            _zero.Copy(offset.Zero);
            _plusH.Copy(offset.PlusH);
            _plusOne.Copy(offset.PlusOne);
            Subscribe();
            // One Status notification replaces the per-value events suppressed above.
            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Status);
        }

        /// <summary>
        /// Clips this instance.
        /// </summary>
        public override void Clip()
        {
            // After clipping, the combined status is rebuilt from all five values, so one invalid
            // value marks the whole offset.
            foreach (var parameter in _parameters.Values)
            {
                parameter.Clip();
            }
            // GetCombinedStatus also writes the combined message into _message through the ref
            // argument.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public override void Validate()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Validate();
            }
            // The combined status is recomputed after each validation pass, so it always reflects
            // the latest result of every value.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <returns>SerializedFeatureItemData.</returns>
        public override SerializedFeatureItemData Serialize()
        {
            var data = new SerializedFeatureItemData(ReadableName,
                string.Empty,
                string.Empty,
                null);
            // Item values are added in dictionary enumeration order, one entry per registered
            // value.
            foreach (var parameter in _parameters.Values)
            {
                data.ItemValues.Add(parameter.Serialize());
            }
            return data;
        }

        /// <summary>
        /// Subscribes to the change events of the parameters.
        /// </summary>
        private void Subscribe()
        {
            foreach (var parameter in _parameters.Values)
            {
                // Each value forwards its changes through OnParameterChanged, so listeners on the
                // offset see changes to any of the five.
                parameter.ParameterChanged += OnParameterChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from the change events of the parameters.
        /// </summary>
        private void Unsubscribe()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= OnParameterChanged;
            }
        }

        /// <summary>
        /// Handles the change of a parameter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="ParameterChangedEventArgs"/> instance containing the event data.</param>
        private void OnParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // The original property name is passed on unchanged, so listeners see which property
            // changed, not which value raised it.
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }

        /// <summary>
        /// Initializes the parameters.
        /// </summary>
        private void InitParameters()
        {
            // Add throws on a duplicate key, so each identifier must be distinct and this must run
            // only once per instance.
            _parameters.Add(FeatureSet.CodedLightPwm.PwmOffsetMinusOne, _minusOne);
            _parameters.Add(FeatureSet.CodedLightPwm.PwmOffsetMinusH, _minusH);
            _parameters.Add(FeatureSet.CodedLightPwm.PwmOffsetZero, _zero);
            _parameters.Add(FeatureSet.CodedLightPwm.PwmOffsetPlusH, _plusH);
            _parameters.Add(FeatureSet.CodedLightPwm.PwmOffsetPlusOne, _plusOne);
        }
    }
}
