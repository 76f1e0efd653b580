/*
 * Groups three integer settings (two temperature dim thresholds and a dim level) into one
 * composite Parameter that behaves as a unit. Each constructor builds or clones the three
 * Parameter<int> objects, registers them in a dictionary keyed by their lookup names, and then
 * subscribes to their change events so that any child change is re-raised by the schedule.
 * Validity, clipping, validation, equality and serialization all walk that dictionary, so they
 * ignore any parameter that is not added to it. Bulk updates unhook the child events first and
 * rehook them afterwards, so the individual assignments are not forwarded one by one.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureMtpIndoor.Outdoor
{
    public class MTPOutdoorSchedule : Parameter
    {
        #region Private Fields

        // Private Members
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        /// <summary>
        /// These three fields hold the same objects that are stored as values in _parameters, so a
        /// change made through either path is seen by both.
        /// </summary>
        private readonly Parameter<int> _tempStartDim;
        private readonly Parameter<int> _tempStopDim;
        private readonly Parameter<int> _dimLevel;

        #endregion // Private Fields

        #region Construction

        public MTPOutdoorSchedule()
            : base(Strings.ResourceText24, "")
        {
            //------------------------
            // Initialize parameters
            //------------------------

            // Setup the list of parameters
            _tempStartDim = new Parameter<int>(MTPOutdoorParameters.TempStartDim, MTPOutdoorParameters.TempStartDim);
            _tempStopDim = new Parameter<int>(MTPOutdoorParameters.TempStopDim, MTPOutdoorParameters.TempStopDim);
            _dimLevel = new Parameter<int>(MTPOutdoorParameters.DimLevel, MTPOutdoorParameters.DimLevel);

            // AddParameters must run before HookParameterEvents, because hooking only iterates the
            // dictionary; in the other order the children would stay unsubscribed. Dictionary.Add
            // throws on a repeated key, so the three lookup strings must differ and AddParameters
            // can run only once per instance.
            AddParameters();
            HookParameterEvents();
        }

        /// <summary>
        /// Creates a new instance of MtpOutdoorSchedule and copies values into it from the given schedule.
        /// </summary>
        public MTPOutdoorSchedule(MTPOutdoorSchedule schedule)
            : base(schedule.Name, "")
        {
            UnhookParameterEvents();
            // The results of Clone, not the source's own fields, are stored, registered and hooked
            // here. The cast throws InvalidCastException if Clone does not return a
            // Parameter<int>.
            _tempStartDim = (Parameter<int>)schedule.TempStartDim.Clone();
            _tempStopDim = (Parameter<int>)schedule.TempStopDim.Clone();
            _dimLevel = (Parameter<int>)schedule.DimLevel.Clone();
            AddParameters();
            HookParameterEvents();
        }

        #endregion // Construction

        #region Public Properties

        public Parameter<int> TempStartDim
        {
            get { return _tempStartDim; }
        }

        public Parameter<int> TempStopDim
        {
            get { return _tempStopDim; }
        }

        public Parameter<int> DimLevel
        {
            get { return _dimLevel; }
        }

        public override bool IsValid
        {
            get
            {
                bool valid = true;
                // Using &= rather than && evaluates IsValid on every parameter even after one
                // fails; for example, an invalid start with a valid stop and dim gives true &
                // false & true = false.
                foreach (var param in _parameters.Values)
                {
                    valid &= param.IsValid;
                }
                return valid;
            }
        }

        #endregion // Public Properties

        #region Internal Properties

        internal Dictionary<string, Parameter> Parameters
        {
            get { return _parameters; }
        }

        #endregion // Internal Properties

        #region Public Functions

        public override bool Equals(Parameter other)
        {
            MTPOutdoorSchedule schedule = other as MTPOutdoorSchedule;
            // A null argument, or any other Parameter type, compares unequal instead of throwing.
            if (schedule == null)
            {
                return false;
            }

            bool equal = true;
            // The key lookup in the other schedule succeeds because every instance registers the
            // same three keys through AddParameters. Only these three children are compared, not
            // Name or Status.
            foreach (var param in _parameters)
            {
                equal &= param.Value.Equals(schedule.Parameters[param.Key]);
            }
            return equal;
        }

        public void CopyValues(MTPOutdoorSchedule schedule)
        {
            // Events stay off while the three values are assigned, so no per-value notifications
            // from the children are forwarded. A single notification with a default property name
            // is raised after rehooking.
            UnhookParameterEvents();
            // Copy the property values
            _tempStartDim.Value = schedule.TempStartDim.Value;
            _tempStopDim.Value = schedule.TempStopDim.Value;
            _dimLevel.Value = schedule.DimLevel.Value;

            HookParameterEvents();
            // Inform that a change has occurred
            base.InvokeParameterChanged(default(ParameterChangedEventArgs.PropertyName));
        }

        /// <summary>
        /// Prints the values for the schedule
        /// </summary>
        /// <returns>Values for the dimming properties</returns>
        public override string ToString()
        {
            string result = string.Empty;

            // Each line is the parameter name, then the text returned by ResourceLookup.sy(29582),
            // then the value and a newline.
            result += string.Format(TempStartDim.Name + ResourceLookup.sy(29582) + TempStartDim.Value + Environment.NewLine);
            result += string.Format(TempStopDim.Name + ResourceLookup.sy(29582) + TempStopDim.Value + Environment.NewLine);
            result += string.Format(DimLevel.Name + ResourceLookup.sy(29582) + DimLevel.Value + Environment.NewLine);

            return result;
        }

        public override object Clone()
        {
            return new MTPOutdoorSchedule(this);
        }

        public override void Copy(Parameter other)
        {
            // Unlike Equals, this hard cast throws InvalidCastException for a different Parameter
            // type, and a null argument fails at the first property access.
            MTPOutdoorSchedule schedule = (MTPOutdoorSchedule)other;

            UnhookParameterEvents(); // Disable events

            // Update property values
            _tempStartDim.Copy(schedule.TempStartDim);
            _tempStopDim.Copy(schedule.TempStopDim);
            _dimLevel.Copy(schedule.DimLevel);
            // Status and message are taken straight from the source rather than recomputed, and no
            // change event is raised after rehooking, unlike CopyValues.
            Status = schedule.Status;
            StatusMessage = schedule.StatusMessage;

            HookParameterEvents(); // Re-enable events
        }

        /// <summary>
        /// Clips every child first and then derives this schedule's status and message from the
        /// children's combined status, so _status reflects the clipped values.
        /// </summary>
        public override void Clip()
        {
            //loop through the parameters and clip their value
            foreach (var parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            //update combined status
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList<Parameter>(), ref _message);
        }

        /// <summary>
        /// The children validate first so that the combined status computed next sees their fresh
        /// results.
        /// </summary>
        public override void Validate()
        {
            //Update the validity of each parameter
            foreach (var parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList<Parameter>(), ref _message);
        }

        public override SerializedFeatureItemData Serialize()
        {
            // Children are serialized in the dictionary's enumeration order and appended as item
            // values under the schedule's ReadableName.
            SerializedFeatureItemData data = new SerializedFeatureItemData(ReadableName, "", "", null);
            foreach (var param in _parameters.Values)
            {
                data.ItemValues.Add(param.Serialize());
            }

            return data;
        }

        #endregion // Public Functions

        #region Private Functions

        /// <summary>
        /// Hooks up the ParameterChanged event of parameters to call SetDirty
        /// </summary>
        private void HookParameterEvents()
        {
            foreach (var param in _parameters.Values)
            {
                // Only dictionary members are subscribed, and each call adds one subscription, so
                // hooking twice without unhooking in between would forward each change twice.
                param.ParameterChanged += OnParameterChanged;
            }
        }

        /// <summary>
        /// Unhooks the ParameterChanged event of parameters to call SetDirty
        /// </summary>
        private void UnhookParameterEvents()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= OnParameterChanged;
            }
        }

        // Events
        private void OnParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Re-raises a child change on the schedule with the child's property name, so
            // listeners on the schedule see edits to any of the three values.
            base.InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }

        /// <summary>
        /// Adds parameters to the dictionary of parameters 
        /// </summary>
        private void AddParameters()
        {
            //dim level
            _parameters.Add(MTPOutdoorParameters.DimLevel, _dimLevel);

            //Temp Start Dim Threshold
            _parameters.Add(MTPOutdoorParameters.TempStartDim, _tempStartDim);

            //Temp Stop Dim Threshold
            _parameters.Add(MTPOutdoorParameters.TempStopDim, _tempStopDim);
        }

        #endregion // Private Functions

    }
}
