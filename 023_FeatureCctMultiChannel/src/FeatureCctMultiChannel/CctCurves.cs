/*
 * Models one CCT curve as a composite parameter with three children: an int curve value, a byte
 * warm percentage and a byte cold percentage. Each child is held in a typed field, shown through a
 * read-only property, and also in a dictionary keyed by its parameter name. The validity, clip,
 * validate, serialize and equality members walk that dictionary. Each child's change events are
 * re-raised as this curve's own change notification.
 */
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureCctMultiChannel
{
    public class CctCurves : Parameter
    {
        #region Member variables

        /// <summary>
        /// Holds the same instances as the three typed fields. Both constructors fill it with
        /// exactly these three keys, so Equals can index another curve's dictionary by key.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Parameter<int> _cctCurveValue;
        private readonly Parameter<byte> _warmPercentage;
        private readonly Parameter<byte> _coldPercentage;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates fresh children named from CctMultiChannelParameters, gives the curve an empty
        /// readable name, then subscribes to the children's change events.
        /// </summary>
        public CctCurves()
            : base(CctMultiChannelParameters.CctCurves, string.Empty)
        {
            _cctCurveValue = new Parameter<int>(CctMultiChannelParameters.CctCurveValue);
            _warmPercentage = new Parameter<byte>(CctMultiChannelParameters.WarmPercentage);
            _coldPercentage = new Parameter<byte>(CctMultiChannelParameters.ColdPercentage);

            _parameters.Add(CctMultiChannelParameters.CctCurveValue, _cctCurveValue);
            _parameters.Add(CctMultiChannelParameters.WarmPercentage, _warmPercentage);
            _parameters.Add(CctMultiChannelParameters.ColdPercentage, _coldPercentage);
            RegisterParameterChangedHandlers();
        }

        /// <summary>
        /// Takes other's name and readable name and builds its own child set from clones of other's
        /// three children.
        /// </summary>
        public CctCurves(CctCurves other)
            : base(other.Name, other.ReadableName)
        {
            UnregisterParameterChangedHandlers();

            _cctCurveValue = (Parameter<int>)other.CctCurveValueParameter.Clone();
            _warmPercentage = (Parameter<byte>)other.WarmPercentageParameter.Clone();
            _coldPercentage = (Parameter<byte>)other.ColdPercentageParameter.Clone();

            _parameters.Add(CctMultiChannelParameters.CctCurveValue, _cctCurveValue);
            _parameters.Add(CctMultiChannelParameters.WarmPercentage, _warmPercentage);
            _parameters.Add(CctMultiChannelParameters.ColdPercentage, _coldPercentage);
            // Subscribing must come after the dictionary is filled, because the registration loop
            // only reaches parameters already in it.
            RegisterParameterChangedHandlers();
        }

        #endregion

        #region Properties

        public Parameter<int> CctCurveValueParameter
        {
            get { return _cctCurveValue; }
        }

        public Parameter<byte> WarmPercentageParameter
        {
            get { return _warmPercentage; }
        }

        public Parameter<byte> ColdPercentageParameter
        {
            get { return _coldPercentage; }
        }

        public override bool IsValid
        {
            get
            {
                // The non-short-circuit & evaluates every child's IsValid, and the curve is valid
                // only when all three are.
                return _parameters.Values.Aggregate(true, (current, parameter) => current & parameter.IsValid);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get string representation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds one "Name := value" line per child, with values formatted in the invariant
            // culture so the text does not change with the user's locale.
            string returnValue = string.Empty;

            returnValue = returnValue + string.Format(CctCurveValueParameter.Name + " := "
              + CctCurveValueParameter.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Environment.NewLine);

            returnValue = returnValue + string.Format(WarmPercentageParameter.Name + " := "
              + WarmPercentageParameter.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Environment.NewLine);

            returnValue = returnValue + string.Format(ColdPercentageParameter.Name + " := "
               + ColdPercentageParameter.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Environment.NewLine);

            return returnValue;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        public override object Clone()
        {
            // Delegates to the copy constructor, so the clone gets cloned children and its own
            // event subscriptions.
            return new CctCurves(this);
        }

        /// <summary>
        /// Clips this parameter.
        /// </summary>
        public override void Clip()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            // Once the children are clipped, their statuses are merged into this curve's status
            // and message.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList<Parameter>(), ref _message);
        }

        /// <summary>
        /// Serializes this instance to the corresponding SerializedFeatureItemData
        /// </summary>
        /// <returns>The serialized data.</returns>
        public override SerializedFeatureItemData Serialize()
        {
            // Wraps the serialized data of each child, one item per dictionary entry, under this
            // curve's readable name.
            var data = new SerializedFeatureItemData(ReadableName);

            foreach (var parameter in _parameters.Values)
            {
                data.ItemValues.Add(parameter.Serialize());
            }

            return data;
        }

        /// <summary>
        /// Implements the Parameter interface
        /// </summary>
        public override void Validate()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            // Same order as Clip: the children validate first, then their combined status becomes
            // this curve's status.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList<Parameter>(), ref _message);
        }

        /// <summary>
        /// Implements the Parameter abstract method
        /// </summary>
        /// <param name="other">CctCurves data to be copied</param>
        public override void Copy(Parameter other)
        {
            CctCurves cctCurvesData = other as CctCurves;
            if (cctCurvesData == null)
            {
                // Null or any other Parameter type is ignored and leaves this curve unchanged.
                return;
            }

            // Copies into the existing child instances rather than replacing them, so the
            // constructor's event subscriptions stay attached.
            this.CctCurveValueParameter.Copy(cctCurvesData.CctCurveValueParameter);
            this.WarmPercentageParameter.Copy(cctCurvesData.WarmPercentageParameter);
            this.ColdPercentageParameter.Copy(cctCurvesData.ColdPercentageParameter);
        }

        /// <summary>
        /// Implements the Parameter abstract method
        /// </summary>
        /// <param name="other">State to be compared</param>
        /// <returns>True if equal, false otherwise</returns>
        public override bool Equals(Parameter other)
        {
            CctCurves cctCurvesData = other as CctCurves;
            if (cctCurvesData == null)
            {
                // Null or a different Parameter type is never equal.
                return false;
            }

            bool returnValue = true;
            foreach (KeyValuePair<string, Parameter> parameter in _parameters)
            {
                // Because &= is used, all three children are compared, and a single mismatch makes
                // the result false.
                returnValue &= parameter.Value.Equals(cctCurvesData._parameters[parameter.Key]);
            }

            return returnValue;
        }

        /// <summary>
        /// Re-raises any child's change on this curve. For example, an edit of the WarmPercentage
        /// value is reported as a Container change.
        /// </summary>
        private void ViewModeParameterValueChanged(object sender, ParameterChangedEventArgs parameterChangedEventArgs)
        {
            // A child's status or status message change is passed on as such, so validation that sets
            // a status does not start validation again.
            var changed = parameterChangedEventArgs.PropertyThatChanged;
            InvokeParameterChanged(changed == ParameterChangedEventArgs.PropertyName.Status || changed == ParameterChangedEventArgs.PropertyName.StatusMessage
                ? changed
                : ParameterChangedEventArgs.PropertyName.Container);
        }

        /// <summary>
        /// Connects the parameters event handler.
        /// </summary>
        private void RegisterParameterChangedHandlers()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged += new EventHandler<ParameterChangedEventArgs>(ViewModeParameterValueChanged);
            }
        }

        /// <summary>
        /// Disconnects the parameters event handler.
        /// </summary>
        private void UnregisterParameterChangedHandlers()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                // Removal with a new delegate works because delegates compare equal when they
                // target the same instance and method.
                parameter.ParameterChanged -= new EventHandler<ParameterChangedEventArgs>(ViewModeParameterValueChanged);
            }
        }
    }

        #endregion
}
