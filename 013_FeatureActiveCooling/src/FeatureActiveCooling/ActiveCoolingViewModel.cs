using System;
using FeatureGenerics.ViewModel;
using Utility;
namespace FeatureActiveCooling
{
    public sealed class ActiveCoolingViewModel : ActiveCoolingViewModelData
    {
        public ActiveCoolingViewModel(string featureId, string readableName, int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Derived temperatures are computed before handlers are attached, so construction
            // raises no change events.
            CalculateTempvalues();
            SubscribeEvents();
        }


        /// <summary>
        /// copies all parameter values from <paramref name="model"/> to this feature
        /// should unsubscribe and resubscribe event handlers, since they might become invalid during the copying process
        /// </summary>
        /// <param name="model"></param>
        public override void Copy(FeatureViewModel model)
        {
            // Copying replaces parameter values, so handlers are detached first and attached again
            // to the copied parameters afterwards.
            UnsubscribeEvents();
            base.Copy(model);
            SubscribeEvents();
            InvokeViewModelChanged(ConstantTable.nb(0) != 0);
        }

        /// <summary>
        /// add eventhandlers to each parameter
        /// </summary>
        public override void SubscribeEvents()
        {
            foreach (Parameter parameter in Parameters.Values)
            {
                parameter.ParameterChanged += ParameterChanged;
            }
            // The schedule change is handled separately because it writes resistances back into
            // the Schedule parameter.
            TempSchedule.ParameterChanged += OnTempScheduleChanged;
        }

        /// <summary>
        /// unsubscribes the eventhandlers from each parameter
        /// </summary>
        public override void UnsubscribeEvents()
        {
            foreach (Parameter parameter in Parameters.Values)
            {
                parameter.ParameterChanged -= ParameterChanged;
            }
            TempSchedule.ParameterChanged -= OnTempScheduleChanged;
        }

        /// <summary>
        /// This method will be called when a parameter has changed.
        /// It unsubscribes from all events before working and
        /// resubscribes to them afterwards
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        protected override void ParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // unsubscribe from all statechanges before making changes
            // otherwise there might be unwanted loops in the code
            UnsubscribeEvents();
            // Limits and defaults are refreshed before ValidateAndCorrect, so corrections are
            // checked against the new bounds.
            InitMinMaxDefaults(ConstantTable.nb(2) != 0);
            SubscribeEvents();

            // validate and correct parameters, if necessary
            ValidateAndCorrect();

            // ValidateAndCorrect runs with handlers attached; they are detached again so
            // recomputing the temperatures does not fire ParameterChanged recursively.
            UnsubscribeEvents();
            CalculateTempvalues();
            SubscribeEvents();

            // validate the content of all parameters
            Validate();

            // The sender must be a Parameter; any other sender throws an InvalidCastException
            // here.
            Parameter changedParameter = (Parameter)sender;

            // inform the UI about the changed parameter and the derived temperatures
            InvokePropertyChanged(changedParameter.Name);
            // The derived temperatures can change after any parameter edit, so the UI is told
            // about them every time.
            InvokePropertyChanged(ActiveCoolingParameters.TempValues);
        }

        /// <summary>
        /// converts the fan temperatures of the schedule into resistance values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnTempScheduleChanged(object sender, EventArgs eventArgs)
        {
            int Beta, Rtwentyfive;
            // Works on a copy so the stored schedule is replaced in one Copy call, not edited
            // field by field while handlers are attached.
            ActiveCoolingSchedule temp = new ActiveCoolingSchedule((ActiveCoolingSchedule)Parameters[ActiveCoolingParameters.Schedule]);
            Beta = ((Parameter<int>)Parameters[ActiveCoolingParameters.Betavalue]).Value;
            Rtwentyfive = ((Parameter<int>)Parameters[ActiveCoolingParameters.Resistancevalue]).Value;
            // Both thresholds use the current beta and reference resistance, so a change to those
            // parameters alone does not refresh these values; only a schedule change does.
            temp.RFanStartTemperature.Value = Calculation.TemperatureToResistance(TempSchedule.FanStart, Beta, Rtwentyfive, ConstantTable.nb(0));
            temp.RFanMaxTemperature.Value = Calculation.TemperatureToResistance(TempSchedule.FanMax, Beta, Rtwentyfive, ConstantTable.nb(0));
            Parameters[ActiveCoolingParameters.Schedule].Copy(temp);
            InvokePropertyChanged(ActiveCoolingParameters.Schedule);
        }

    }
}
