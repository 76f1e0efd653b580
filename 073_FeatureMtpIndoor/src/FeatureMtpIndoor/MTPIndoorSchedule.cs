/*
 * Groups four integer parameters (start-dim, stop-dim, turn-off and dim level) into one composite
 * Parameter. The four are held both in fields and in a dictionary keyed by the MTPIndoorParameters
 * names. Validity, status, clipping, validation, serialization and equality all loop over that
 * dictionary. A change event from any child is forwarded through one hook, so the schedule reports
 * a change whenever a child does. The dictionary must be built before the hooks are attached.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureMtpIndoor
{
    public class MTPIndoorSchedule : Parameter
    {
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        private readonly Parameter<int> _rStartDim;
        private readonly Parameter<int> _rStopDim;
        private readonly Parameter<int> _rTurnOff;
        private readonly Parameter<int> _dimLevel;

        /// <summary>
        /// Each child gets the same key string as both of its first two arguments, and that key
        /// then also indexes the dictionary.
        /// </summary>
        public MTPIndoorSchedule()
            : base(Strings.ResourceText22)
        {
            _rStartDim = new Parameter<int>(MTPIndoorParameters.RStartDim, MTPIndoorParameters.RStartDim);
            _rStopDim = new Parameter<int>(MTPIndoorParameters.RStopDim, MTPIndoorParameters.RStopDim);
            _rTurnOff = new Parameter<int>(MTPIndoorParameters.RTurnOff, MTPIndoorParameters.RTurnOff);
            _dimLevel = new Parameter<int>(MTPIndoorParameters.DimLevel, MTPIndoorParameters.DimLevel);

            CreateCollection();
            InitializeParameters();
        }

        /// <summary>
        /// Clones every child rather than reusing the source's instances, then takes over the
        /// source's status and message so that a copy of an invalid schedule stays marked as
        /// invalid.
        /// </summary>
        public MTPIndoorSchedule(MTPIndoorSchedule schedule)
            : base(schedule.Name)
        {
            RemoveParameterChangedHook();

            _rStartDim = (Parameter<int>)schedule.RStartDim.Clone();
            _rStopDim = (Parameter<int>)schedule.RStopDim.Clone();
            _rTurnOff = (Parameter<int>)schedule.RTurnOff.Clone();

            _dimLevel = (Parameter<int>)schedule.DimLevel.Clone();

            _status = schedule.Status;
            _message = schedule.StatusMessage;

            CreateCollection();
            InitializeParameters();
        }

        #region Properties

        public Parameter<int> RStartDim
        {
            get
            {
                return _rStartDim;
            }
        }

        public Parameter<int> RStopDim
        {
            get
            {
                return _rStopDim;
            }
        }

        public Parameter<int> RTurnOff
        {
            get
            {
                return _rTurnOff;
            }
        }

        public Parameter<int> DimLevel
        {
            get
            {
                return _dimLevel;
            }
        }

        public override bool IsValid
        {
            get
            {
                bool result = true;
                // Uses &= instead of returning early, so every child's IsValid is read; the result
                // is true only when all four children are valid.
                foreach (Parameter parameter in _parameters.Values)
                {
                    result &= parameter.IsValid;
                }

                return result;
            }
        }

        public override string StatusMessage
        {
            get
            {
                // Appends each child's message followed by a separator, so four children give "a;
                // b; c; d; " and four empty messages still give "; ; ; ; ".
                return _parameters.Aggregate(string.Empty, (current, parameter) => current + parameter.Value.StatusMessage + "; ");
            }
        }

        internal Dictionary<string, Parameter> Parameters
        {
            get
            {
                return _parameters;
            }
        }

        #endregion

        public override string ToString()
        {
            string value = string.Empty;

            value += String.Format("{0} = {1}{2}", RStartDim.Name, RStartDim.Value, Environment.NewLine);

            value += String.Format("{0} = {1}{2}", RStopDim.Name, RStopDim.Value, Environment.NewLine);

            value += String.Format("{0} = {1}{2}", RTurnOff.Name, RTurnOff.Value, Environment.NewLine);

            value += String.Format("{0} = {1}{2}", DimLevel.Name, DimLevel.Value, Environment.NewLine);

            return value;
        }

        public override bool Equals(Parameter other)
        {
            MTPIndoorSchedule schedule = other as MTPIndoorSchedule;

            if (schedule == null)
            {
                return false;
            }

            bool result = true;
            foreach (var parameter in _parameters)
            {
                // Both schedules fill their dictionaries with the same four keys in
                // CreateCollection, so this lookup finds a match; every pair is still compared
                // after a mismatch.
                result &= parameter.Value.Equals(schedule.Parameters[parameter.Key]);
            }

            return result;
        }

        public override object Clone()
        {
            return new MTPIndoorSchedule(this);
        }

        public override void Copy(Parameter other)
        {
            // This is a direct cast, so passing a Parameter that is not an MTPIndoorSchedule
            // throws InvalidCastException instead of being ignored.
            var schedule = (MTPIndoorSchedule)other;

            // The hooks are removed first so that change events raised by the four child copies
            // are not forwarded one by one. After they are reattached, a single Value change is
            // raised for the whole schedule, and removing before adding leaves each child
            // subscribed once.
            RemoveParameterChangedHook();

            RStartDim.Copy(schedule.RStartDim);

            RStopDim.Copy(schedule.RStopDim);

            RTurnOff.Copy(schedule.RTurnOff);

            DimLevel.Copy(schedule.DimLevel);

            InitializeParameters();

            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
        }

        public override void Clip()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            // Once every child has been clipped, their individual statuses are merged into this
            // schedule's status and message.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override void Validate()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override SerializedFeatureItemData Serialize()
        {
            // Produces one item under ReadableName that holds one serialized entry per child.
            var itemData = new SerializedFeatureItemData(ReadableName);
            foreach (var parameter in _parameters.Values)
            {
                itemData.ItemValues.Add(parameter.Serialize());
            }

            return itemData;
        }

        private void InitializeParameters()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged += ParameterChangedHook;
            }
        }

        private void RemoveParameterChangedHook()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= ParameterChangedHook;
            }
        }

        private void ParameterChangedHook(object sender, ParameterChangedEventArgs eventArgs)
        {
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }

        private void CreateCollection()
        {
            // Add throws on a duplicate key, so this must run only once per instance. It must also
            // run before InitializeParameters, which attaches the hooks by walking this
            // dictionary.
            _parameters.Add(MTPIndoorParameters.DimLevel, _dimLevel);
            _parameters.Add(MTPIndoorParameters.RStartDim, _rStartDim);
            _parameters.Add(MTPIndoorParameters.RStopDim, _rStopDim);
            _parameters.Add(MTPIndoorParameters.RTurnOff, _rTurnOff);
        }
    }
}
