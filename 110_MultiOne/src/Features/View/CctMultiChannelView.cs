/*
 * Binds a multi-channel CCT view model to a docked ZentevikCctMultiChannelControl, in both
 * directions. Construction fills the control in a fixed order: ranges first (SetMinMaxValues),
 * then values, statuses and messages (PutValuesInView), then the edit privilege, and only then the
 * change-event subscriptions. Because of that order, the initial fill is written while none of
 * this class's handlers is attached. After that, each control event copies the single edited value
 * back into the matching view-model parameter, and DisposeControls detaches the same seven
 * handlers. Up to thirty curves are mapped, each with a CCT value plus warm and cold percentages,
 * addressed by a two-digit suffix that is one more than the list index.
 */
using FeatureCctMultiChannel;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using System;
using System.Collections.Generic;
using System.Linq;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// A view that holds no values of its own: every number shown comes from _viewModel, and every
    /// user edit goes straight back into it through the handlers in the Event Handlers region.
    /// </summary>
    internal class CctMultiChannelView : ViewBase
    {
        /// <summary>
        /// Source of truth for all values, ranges, statuses and messages. The constructor passes
        /// the same instance to the base class, so this class and ViewBase work on one object.
        /// </summary>
        private readonly CctMultiChannelViewModel _viewModel;

        /// <summary>
        /// Queried only once, in InitializePrivileges during construction, so the editability of
        /// the control is fixed when the view is built.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// The single child control that carries every numeric field. It is created in the
        /// constructor before any method that reads it runs, and those methods dereference it
        /// without further checks.
        /// </summary>
        private readonly ZentevikCctMultiChannelControl _control;

        /// <summary>
        /// The call order here matters. The control must exist and be added before ranges and
        /// values are written to it. Ranges are set before values so that each value is assigned
        /// after the limits it must fit. SubscribeEvents comes last, so the initial fill never
        /// reaches the handlers that write back into the view model.
        /// </summary>
        internal CctMultiChannelView(CctMultiChannelViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;

            _privileges = privileges;

            // Applies the view's own layout settings (font scaling, size, auto-scroll) before the
            // child control is added.
            InitializeComponent();

            // Filling the whole view means the control resizes with this view instead of keeping a
            // fixed size.
            _control = new ZentevikCctMultiChannelControl()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            Controls.Add(_control);

            // Gives the control its limits from the view model's Min/Max values before any value
            // is written.
            SetMinMaxValues();
            PutValuesInView();
            // Runs after the values are in place, so the control shows current data whether or not
            // editing is allowed.
            InitializePrivileges();

            // Subscribing last keeps the assignments above from being fed back into the view model
            // as if the user had made them.
            SubscribeEvents();
        }

        /// <summary>
        /// Detaches exactly the seven handlers that SubscribeEvents attaches. A handler added there
        /// without a matching removal here would keep this view reachable from the control after
        /// disposal.
        /// </summary>
        protected override bool DisposeControls()
        {
            _control.MinCctValueChanged -= ControlMinCctValueChanged;
            _control.MaxCctValueChanged -= ControlMaxCctValueChanged;
            _control.CctValueChanged -= ControlCctValueChanged;
            _control.WarmEfficacyValueChanged -= ControlWarmEfficacyChanged;
            _control.ColdEfficacyValueChanged -= ControlColdEfficacyChanged;
            _control.NumberOfCurvesChanged -= ControlNumberOfCurvesChanged;
            _control.CctCurveChanged -= ControlCctCurvesValues;

            return true;
        }

        /// <summary>
        /// Sealed because the constructor calls it; no further subclass can override it and run
        /// before its own fields are set. It rewrites every value, status and message from the view
        /// model, so it also serves as a full refresh when called later.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            // Every write in this method, including those in UpdateCurvesValues and
            // UpdateStatusAndMessage, sits between this call and ResumeEvents at the end. The pair
            // must stay matched if steps are added or removed.
            _control.SuspendEvents();

            // Cross-links the two limit fields. The minimum field's inner upper bound is the
            // current maximum, and the maximum field's inner lower bound is the current minimum.
            // Example: min 2700 and max 6500 give the min field an inner max of 6500 and the max
            // field an inner min of 2700. Each bound is written before the value it constrains.
            _control.MinCctValueInnerMax = _viewModel.MaxCctValue.Value;
            _control.MinCctValue = _viewModel.MinCctValue.Value;
            _control.MaxCctValueInnerMin = _viewModel.MinCctValue.Value;
            _control.MaxCctValue = _viewModel.MaxCctValue.Value;
            // The CCT value's inner range comes from the CctValue parameter's own Min/Max, not
            // from the min/max fields above, and is set before the value itself.
            _control.CctValueInnerMin = _viewModel.CctValue.Min;
            _control.CctValueInnerMax = _viewModel.CctValue.Max;
            _control.CctValue = _viewModel.CctValue.Value;
            _control.WarmEfficacyValue = _viewModel.WarmEfficacy.Value;
            _control.ColdEfficacyValue = _viewModel.ColdEfficacy.Value;

            // Each parameter's Status is converted into the control's border status and paired
            // with its StatusMessage, so a field shows both its state and the text explaining it.
            _control.MinCctValueStatus = _viewModel.MinCctValue.Status.ParameterStatusToBorderStatus();
            _control.MinCctValueStatusMessage = _viewModel.MinCctValue.StatusMessage;

            _control.MaxCctValueStatus = _viewModel.MaxCctValue.Status.ParameterStatusToBorderStatus();
            _control.MaxCctValueStatusMessage = _viewModel.MaxCctValue.StatusMessage;

            _control.CctValueStatus = _viewModel.CctValue.Status.ParameterStatusToBorderStatus();
            _control.CctValueStatusMessage = _viewModel.CctValue.StatusMessage;

            _control.WarmEfficacyValueStatus = _viewModel.WarmEfficacy.Status.ParameterStatusToBorderStatus();
            _control.WarmEfficacyValueStatusMessage = _viewModel.WarmEfficacy.StatusMessage;

            _control.ColdEfficacyValueStatus = _viewModel.ColdEfficacy.Status.ParameterStatusToBorderStatus();
            _control.ColdEfficacyValueStatusMessage = _viewModel.ColdEfficacy.StatusMessage;

            // The number of active curves is written as a value only. Its allowed range was set
            // separately in UpdateNumberOfCctCurveValueNumericUpDown.
            _control.NumberOfCurvesValue = _viewModel.NumberOfActiveCurves.Value;

            // Curve values first, then their statuses, so each curve's status and message are
            // applied to fields that already hold the current values.
            UpdateCurvesValues();

            UpdateStatusAndMessage();

            _control.ResumeEvents();
        }

        /// <summary>
        /// Copies the CCT value and the warm and cold percentages of each curve into the numbered
        /// fields, with Parameters[i] going to the fields ending in i+1. Indices 0 to 9 are read
        /// unconditionally, so the list must hold at least ten curves.
        /// </summary>
        private void UpdateCurvesValues()
        {
            _control.CctValueNumeric01 = _viewModel.CctCurves.Parameters[0].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric01 = _viewModel.CctCurves.Parameters[0].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric01 = _viewModel.CctCurves.Parameters[0].ColdPercentageParameter.Value;

            _control.CctValueNumeric02 = _viewModel.CctCurves.Parameters[1].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric02 = _viewModel.CctCurves.Parameters[1].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric02 = _viewModel.CctCurves.Parameters[1].ColdPercentageParameter.Value;

            _control.CctValueNumeric03 = _viewModel.CctCurves.Parameters[2].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric03 = _viewModel.CctCurves.Parameters[2].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric03 = _viewModel.CctCurves.Parameters[2].ColdPercentageParameter.Value;

            _control.CctValueNumeric04 = _viewModel.CctCurves.Parameters[3].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric04 = _viewModel.CctCurves.Parameters[3].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric04 = _viewModel.CctCurves.Parameters[3].ColdPercentageParameter.Value;

            _control.CctValueNumeric05 = _viewModel.CctCurves.Parameters[4].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric05 = _viewModel.CctCurves.Parameters[4].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric05 = _viewModel.CctCurves.Parameters[4].ColdPercentageParameter.Value;

            _control.CctValueNumeric06 = _viewModel.CctCurves.Parameters[5].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric06 = _viewModel.CctCurves.Parameters[5].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric06 = _viewModel.CctCurves.Parameters[5].ColdPercentageParameter.Value;

            _control.CctValueNumeric07 = _viewModel.CctCurves.Parameters[6].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric07 = _viewModel.CctCurves.Parameters[6].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric07 = _viewModel.CctCurves.Parameters[6].ColdPercentageParameter.Value;

            _control.CctValueNumeric08 = _viewModel.CctCurves.Parameters[7].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric08 = _viewModel.CctCurves.Parameters[7].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric08 = _viewModel.CctCurves.Parameters[7].ColdPercentageParameter.Value;

            _control.CctValueNumeric09 = _viewModel.CctCurves.Parameters[8].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric09 = _viewModel.CctCurves.Parameters[8].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric09 = _viewModel.CctCurves.Parameters[8].ColdPercentageParameter.Value;

            _control.CctValueNumeric10 = _viewModel.CctCurves.Parameters[9].CctCurveValueParameter.Value;
            _control.WarmPercentageNumeric10 = _viewModel.CctCurves.Parameters[9].WarmPercentageParameter.Value;
            _control.ColdPercentageNumeric10 = _viewModel.CctCurves.Parameters[9].ColdPercentageParameter.Value;

            // With exactly ten curves, fields 11 to 30 are left untouched. With more than ten,
            // this block reads every index up to 29, so it expects the full thirty entries.
            if (_viewModel.CctCurves.Parameters.Count > 10)
            {
                _control.CctValueNumeric11 = _viewModel.CctCurves.Parameters[10].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric11 = _viewModel.CctCurves.Parameters[10].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric11 = _viewModel.CctCurves.Parameters[10].ColdPercentageParameter.Value;

                _control.CctValueNumeric12 = _viewModel.CctCurves.Parameters[11].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric12 = _viewModel.CctCurves.Parameters[11].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric12 = _viewModel.CctCurves.Parameters[11].ColdPercentageParameter.Value;

                _control.CctValueNumeric13 = _viewModel.CctCurves.Parameters[12].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric13 = _viewModel.CctCurves.Parameters[12].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric13 = _viewModel.CctCurves.Parameters[12].ColdPercentageParameter.Value;

                _control.CctValueNumeric14 = _viewModel.CctCurves.Parameters[13].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric14 = _viewModel.CctCurves.Parameters[13].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric14 = _viewModel.CctCurves.Parameters[13].ColdPercentageParameter.Value;

                _control.CctValueNumeric15 = _viewModel.CctCurves.Parameters[14].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric15 = _viewModel.CctCurves.Parameters[14].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric15 = _viewModel.CctCurves.Parameters[14].ColdPercentageParameter.Value;

                _control.CctValueNumeric16 = _viewModel.CctCurves.Parameters[15].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric16 = _viewModel.CctCurves.Parameters[15].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric16 = _viewModel.CctCurves.Parameters[15].ColdPercentageParameter.Value;

                _control.CctValueNumeric17 = _viewModel.CctCurves.Parameters[16].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric17 = _viewModel.CctCurves.Parameters[16].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric17 = _viewModel.CctCurves.Parameters[16].ColdPercentageParameter.Value;

                _control.CctValueNumeric18 = _viewModel.CctCurves.Parameters[17].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric18 = _viewModel.CctCurves.Parameters[17].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric18 = _viewModel.CctCurves.Parameters[17].ColdPercentageParameter.Value;

                _control.CctValueNumeric19 = _viewModel.CctCurves.Parameters[18].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric19 = _viewModel.CctCurves.Parameters[18].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric19 = _viewModel.CctCurves.Parameters[18].ColdPercentageParameter.Value;

                _control.CctValueNumeric20 = _viewModel.CctCurves.Parameters[19].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric20 = _viewModel.CctCurves.Parameters[19].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric20 = _viewModel.CctCurves.Parameters[19].ColdPercentageParameter.Value;

                _control.CctValueNumeric21 = _viewModel.CctCurves.Parameters[20].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric21 = _viewModel.CctCurves.Parameters[20].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric21 = _viewModel.CctCurves.Parameters[20].ColdPercentageParameter.Value;

                _control.CctValueNumeric22 = _viewModel.CctCurves.Parameters[21].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric22 = _viewModel.CctCurves.Parameters[21].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric22 = _viewModel.CctCurves.Parameters[21].ColdPercentageParameter.Value;

                _control.CctValueNumeric23 = _viewModel.CctCurves.Parameters[22].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric23 = _viewModel.CctCurves.Parameters[22].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric23 = _viewModel.CctCurves.Parameters[22].ColdPercentageParameter.Value;

                _control.CctValueNumeric24 = _viewModel.CctCurves.Parameters[23].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric24 = _viewModel.CctCurves.Parameters[23].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric24 = _viewModel.CctCurves.Parameters[23].ColdPercentageParameter.Value;

                _control.CctValueNumeric25 = _viewModel.CctCurves.Parameters[24].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric25 = _viewModel.CctCurves.Parameters[24].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric25 = _viewModel.CctCurves.Parameters[24].ColdPercentageParameter.Value;

                _control.CctValueNumeric26 = _viewModel.CctCurves.Parameters[25].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric26 = _viewModel.CctCurves.Parameters[25].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric26 = _viewModel.CctCurves.Parameters[25].ColdPercentageParameter.Value;

                _control.CctValueNumeric27 = _viewModel.CctCurves.Parameters[26].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric27 = _viewModel.CctCurves.Parameters[26].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric27 = _viewModel.CctCurves.Parameters[26].ColdPercentageParameter.Value;

                _control.CctValueNumeric28 = _viewModel.CctCurves.Parameters[27].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric28 = _viewModel.CctCurves.Parameters[27].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric28 = _viewModel.CctCurves.Parameters[27].ColdPercentageParameter.Value;

                _control.CctValueNumeric29 = _viewModel.CctCurves.Parameters[28].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric29 = _viewModel.CctCurves.Parameters[28].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric29 = _viewModel.CctCurves.Parameters[28].ColdPercentageParameter.Value;

                _control.CctValueNumeric30 = _viewModel.CctCurves.Parameters[29].CctCurveValueParameter.Value;
                _control.WarmPercentageNumeric30 = _viewModel.CctCurves.Parameters[29].WarmPercentageParameter.Value;
                _control.ColdPercentageNumeric30 = _viewModel.CctCurves.Parameters[29].ColdPercentageParameter.Value;
            }
        }

        /// <summary>
        /// Builds two parallel lists with one entry per curve, in list order, so position i in both
        /// lists describes Parameters[i]. Unlike UpdateCurvesValues, this covers however many
        /// curves the view model holds.
        /// </summary>
        private void UpdateStatusAndMessage()
        {
            List<CctValuesStatus> cctValuesStatus = new List<CctValuesStatus>();
            List<CctValuesStatusMessage> cctValuesStatusMessage = new List<CctValuesStatusMessage>();

            // Each entry bundles three border statuses and three messages in the same order: CCT
            // value, warm percentage, cold percentage.
            foreach (CctCurves cctCurveParameter in _viewModel.CctCurves.Parameters)
            {
                cctValuesStatus.Add(new CctValuesStatus(
                    cctCurveParameter.CctCurveValueParameter.Status.ParameterStatusToBorderStatus(),
                    cctCurveParameter.WarmPercentageParameter.Status.ParameterStatusToBorderStatus(),
                    cctCurveParameter.ColdPercentageParameter.Status.ParameterStatusToBorderStatus()));

                cctValuesStatusMessage.Add(new CctValuesStatusMessage(
                    cctCurveParameter.CctCurveValueParameter.StatusMessage,
                    cctCurveParameter.WarmPercentageParameter.StatusMessage,
                    cctCurveParameter.ColdPercentageParameter.StatusMessage));
            }

            // Both lists are handed over in a single call, after the loop has finished building
            // them.
            _control.UpdateCctValuesStatusAndMessage(cctValuesStatus, cctValuesStatusMessage);
        }

        /// <summary>
        /// Sets the allowed ranges for every numeric field from the view model's Min/Max, inside
        /// its own SuspendEvents/ResumeEvents pair. The constructor calls it before
        /// PutValuesInView, so values are written only after their ranges exist.
        /// </summary>
        private void SetMinMaxValues()
        {
            _control.SuspendEvents();
            _control.MinimumMinCctValue = _viewModel.MinCctValue.Min;
            _control.MaximumMinCctValue = _viewModel.MinCctValue.Max;
            _control.MinimumMaxCctValue = _viewModel.MaxCctValue.Min;
            _control.MaximumMaxCctValue = _viewModel.MaxCctValue.Max;
            _control.MinimumColdEfficacyValue = _viewModel.ColdEfficacy.Min;
            _control.MaximumColdEfficacyValue = _viewModel.ColdEfficacy.Max;
            _control.MinimumWarmEfficacyValue = _viewModel.WarmEfficacy.Min;
            _control.MaximumWarmEfficacyValue = _viewModel.WarmEfficacy.Max;

            // The four curve-related ranges are applied through setter methods on the control, not
            // through separate properties per field.
            UpdateNumberOfCctCurveValueNumericUpDown();
            UpdateCctCurveValuesNumericUpDown();
            UpdateWarmPercentageValuesNumericUpDown();
            UpdateColdPercentageValuesNumericUpDown();
            _control.ResumeEvents();

        }
        /// <summary>
        /// Limits how many curves the user can select to the NumberOfActiveCurves parameter's
        /// Min..Max.
        /// </summary>
        private void UpdateNumberOfCctCurveValueNumericUpDown()
        {
            _control.SetNumberOfCctCurveValueNumericUpDown(_viewModel.NumberOfActiveCurves.Min, _viewModel.NumberOfActiveCurves.Max);
        }

        /// <summary>
        /// Takes the warm percentage range from the first curve only and passes it as a single
        /// range, so every curve is assumed to share the first curve's limits. First() throws
        /// InvalidOperationException if the curve list is empty.
        /// </summary>
        private void UpdateWarmPercentageValuesNumericUpDown()
        {
            _control.SetWarmPercentageNumericUpDown(_viewModel.CctCurves.Parameters.First().WarmPercentageParameter.Min,
                _viewModel.CctCurves.Parameters.First().WarmPercentageParameter.Max);
        }

        /// <summary>
        /// Same approach as the warm range: the first curve's ColdPercentageParameter Min/Max
        /// stands for every curve, and an empty curve list makes First() throw.
        /// </summary>
        private void UpdateColdPercentageValuesNumericUpDown()
        {
            _control.SetColdPercentageNumericUpDown(_viewModel.CctCurves.Parameters.First().ColdPercentageParameter.Min,
                _viewModel.CctCurves.Parameters.First().ColdPercentageParameter.Max);
        }

        /// <summary>
        /// The CCT range for all curve fields comes from the first curve's CctCurveValueParameter.
        /// This is the first of the three curve-range setters that SetMinMaxValues calls.
        /// </summary>
        private void UpdateCctCurveValuesNumericUpDown()
        {
            _control.SetCctCurveValueNumericUpDown(_viewModel.CctCurves.Parameters.First().CctCurveValueParameter.Min,
                _viewModel.CctCurves.Parameters.First().CctCurveValueParameter.Max);
        }

        /// <summary>
        /// Seven subscriptions, matched one for one by the removals in DisposeControls. Six are
        /// plain value changes; CctCurveChanged carries the name of the edited field.
        /// </summary>
        private void SubscribeEvents()
        {
            _control.MinCctValueChanged += ControlMinCctValueChanged;
            _control.MaxCctValueChanged += ControlMaxCctValueChanged;
            _control.CctValueChanged += ControlCctValueChanged;
            _control.WarmEfficacyValueChanged += ControlWarmEfficacyChanged;
            _control.ColdEfficacyValueChanged += ControlColdEfficacyChanged;
            _control.NumberOfCurvesChanged += ControlNumberOfCurvesChanged;
            _control.CctCurveChanged += ControlCctCurvesValues;
        }

        /// <summary>
        /// Asks the privileges adapter whether configuration changes are allowed for the
        /// CctMultiChannel feature and passes the answer to the control. Nothing here re-runs this
        /// check, so a later change in privileges is not reflected.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CctMultiChannel, FeatureOperation.ConfigurationModify);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Each handler from here on copies one control property into the matching view-model
        /// parameter's Value. Validation and status updates are left to the view-model side.
        /// </summary>
        private void ControlMinCctValueChanged(object sender, EventArgs e)
        {
            _viewModel.MinCctValue.Value = _control.MinCctValue;
        }

        /// <summary>
        /// Only MaxCctValue is written here. The min field's inner upper bound set in
        /// PutValuesInView is updated only the next time that method runs.
        /// </summary>
        private void ControlMaxCctValueChanged(object sender, EventArgs e)
        {
            _viewModel.MaxCctValue.Value = _control.MaxCctValue;
        }
        private void ControlCctValueChanged(object sender, EventArgs e)
        {
            _viewModel.CctValue.Value = _control.CctValue;
        }
        private void ControlWarmEfficacyChanged(object sender, EventArgs e)
        {
            // The control's efficacy value is narrowed to byte with an explicit cast. The field's
            // range was set from WarmEfficacy Min/Max in SetMinMaxValues.
            _viewModel.WarmEfficacy.Value = (byte)_control.WarmEfficacyValue;
        }
        private void ControlColdEfficacyChanged(object sender, EventArgs e)
        {
            // Same as the warm efficacy handler: an explicit byte cast, with the range taken from
            // ColdEfficacy Min/Max in SetMinMaxValues.
            _viewModel.ColdEfficacy.Value = (byte)_control.ColdEfficacyValue;
        }
        private void ControlNumberOfCurvesChanged(object sender, EventArgs e)
        {
            // Changes only the active-curve count in the view model. The curve fields themselves
            // are not rewritten by this handler.
            _viewModel.NumberOfActiveCurves.Value = _control.NumberOfCurvesValue;
        }

        /// <summary>
        /// Routes one curve-field edit by the name carried in the event arguments. Each name ends
        /// in a two-digit number n that selects Parameters[n-1]. For example, "nudWarmValue07"
        /// writes WarmPercentageNumeric07 into Parameters[6].WarmPercentageParameter. Only the
        /// field that changed is copied back.
        /// </summary>
        private void ControlCctCurvesValues(object sender, PropertyEventArgs cctCurveArgs)
        {
            // There is no default case, so a name outside the ninety listed here is ignored and
            // the view model stays unchanged.
            switch (cctCurveArgs.Name)
            {
                // CCT value fields 01 to 30 map to CctCurveValueParameter of indices 0 to 29.
                // Cases 11 to 30 index past the tenth curve, so they rely on the view model
                // holding those entries.
                case "nudCctCurveValue01":
                    _viewModel.CctCurves.Parameters[0].CctCurveValueParameter.Value = _control.CctValueNumeric01;
                    break;
                case "nudCctCurveValue02":
                    _viewModel.CctCurves.Parameters[1].CctCurveValueParameter.Value = _control.CctValueNumeric02;
                    break;
                case "nudCctCurveValue03":
                    _viewModel.CctCurves.Parameters[2].CctCurveValueParameter.Value = _control.CctValueNumeric03;
                    break;
                case "nudCctCurveValue04":
                    _viewModel.CctCurves.Parameters[3].CctCurveValueParameter.Value = _control.CctValueNumeric04;
                    break;
                case "nudCctCurveValue05":
                    _viewModel.CctCurves.Parameters[4].CctCurveValueParameter.Value = _control.CctValueNumeric05;
                    break;
                case "nudCctCurveValue06":
                    _viewModel.CctCurves.Parameters[5].CctCurveValueParameter.Value = _control.CctValueNumeric06;
                    break;
                case "nudCctCurveValue07":
                    _viewModel.CctCurves.Parameters[6].CctCurveValueParameter.Value = _control.CctValueNumeric07;
                    break;
                case "nudCctCurveValue08":
                    _viewModel.CctCurves.Parameters[7].CctCurveValueParameter.Value = _control.CctValueNumeric08;
                    break;
                case "nudCctCurveValue09":
                    _viewModel.CctCurves.Parameters[8].CctCurveValueParameter.Value = _control.CctValueNumeric09;
                    break;
                case "nudCctCurveValue10":
                    _viewModel.CctCurves.Parameters[9].CctCurveValueParameter.Value = _control.CctValueNumeric10;
                    break;
                case "nudCctCurveValue11":
                    _viewModel.CctCurves.Parameters[10].CctCurveValueParameter.Value = _control.CctValueNumeric11;
                    break;
                case "nudCctCurveValue12":
                    _viewModel.CctCurves.Parameters[11].CctCurveValueParameter.Value = _control.CctValueNumeric12;
                    break;
                case "nudCctCurveValue13":
                    _viewModel.CctCurves.Parameters[12].CctCurveValueParameter.Value = _control.CctValueNumeric13;
                    break;
                case "nudCctCurveValue14":
                    _viewModel.CctCurves.Parameters[13].CctCurveValueParameter.Value = _control.CctValueNumeric14;
                    break;
                case "nudCctCurveValue15":
                    _viewModel.CctCurves.Parameters[14].CctCurveValueParameter.Value = _control.CctValueNumeric15;
                    break;
                case "nudCctCurveValue16":
                    _viewModel.CctCurves.Parameters[15].CctCurveValueParameter.Value = _control.CctValueNumeric16;
                    break;
                case "nudCctCurveValue17":
                    _viewModel.CctCurves.Parameters[16].CctCurveValueParameter.Value = _control.CctValueNumeric17;
                    break;
                case "nudCctCurveValue18":
                    _viewModel.CctCurves.Parameters[17].CctCurveValueParameter.Value = _control.CctValueNumeric18;
                    break;
                case "nudCctCurveValue19":
                    _viewModel.CctCurves.Parameters[18].CctCurveValueParameter.Value = _control.CctValueNumeric19;
                    break;
                case "nudCctCurveValue20":
                    _viewModel.CctCurves.Parameters[19].CctCurveValueParameter.Value = _control.CctValueNumeric20;
                    break;
                case "nudCctCurveValue21":
                    _viewModel.CctCurves.Parameters[20].CctCurveValueParameter.Value = _control.CctValueNumeric21;
                    break;
                case "nudCctCurveValue22":
                    _viewModel.CctCurves.Parameters[21].CctCurveValueParameter.Value = _control.CctValueNumeric22;
                    break;
                case "nudCctCurveValue23":
                    _viewModel.CctCurves.Parameters[22].CctCurveValueParameter.Value = _control.CctValueNumeric23;
                    break;
                case "nudCctCurveValue24":
                    _viewModel.CctCurves.Parameters[23].CctCurveValueParameter.Value = _control.CctValueNumeric24;
                    break;
                case "nudCctCurveValue25":
                    _viewModel.CctCurves.Parameters[24].CctCurveValueParameter.Value = _control.CctValueNumeric25;
                    break;
                case "nudCctCurveValue26":
                    _viewModel.CctCurves.Parameters[25].CctCurveValueParameter.Value = _control.CctValueNumeric26;
                    break;
                case "nudCctCurveValue27":
                    _viewModel.CctCurves.Parameters[26].CctCurveValueParameter.Value = _control.CctValueNumeric27;
                    break;
                case "nudCctCurveValue28":
                    _viewModel.CctCurves.Parameters[27].CctCurveValueParameter.Value = _control.CctValueNumeric28;
                    break;
                case "nudCctCurveValue29":
                    _viewModel.CctCurves.Parameters[28].CctCurveValueParameter.Value = _control.CctValueNumeric29;
                    break;
                case "nudCctCurveValue30":
                    _viewModel.CctCurves.Parameters[29].CctCurveValueParameter.Value = _control.CctValueNumeric30;
                    break;

                // Warm percentage fields follow the same numbering, each writing the
                // WarmPercentageParameter of the curve one below its suffix.
                case "nudWarmValue01":
                    _viewModel.CctCurves.Parameters[0].WarmPercentageParameter.Value = _control.WarmPercentageNumeric01;
                    break;
                case "nudWarmValue02":
                    _viewModel.CctCurves.Parameters[1].WarmPercentageParameter.Value = _control.WarmPercentageNumeric02;
                    break;
                case "nudWarmValue03":
                    _viewModel.CctCurves.Parameters[2].WarmPercentageParameter.Value = _control.WarmPercentageNumeric03;
                    break;
                case "nudWarmValue04":
                    _viewModel.CctCurves.Parameters[3].WarmPercentageParameter.Value = _control.WarmPercentageNumeric04;
                    break;
                case "nudWarmValue05":
                    _viewModel.CctCurves.Parameters[4].WarmPercentageParameter.Value = _control.WarmPercentageNumeric05;
                    break;
                case "nudWarmValue06":
                    _viewModel.CctCurves.Parameters[5].WarmPercentageParameter.Value = _control.WarmPercentageNumeric06;
                    break;
                case "nudWarmValue07":
                    _viewModel.CctCurves.Parameters[6].WarmPercentageParameter.Value = _control.WarmPercentageNumeric07;
                    break;
                case "nudWarmValue08":
                    _viewModel.CctCurves.Parameters[7].WarmPercentageParameter.Value = _control.WarmPercentageNumeric08;
                    break;
                case "nudWarmValue09":
                    _viewModel.CctCurves.Parameters[8].WarmPercentageParameter.Value = _control.WarmPercentageNumeric09;
                    break;
                case "nudWarmValue10":
                    _viewModel.CctCurves.Parameters[9].WarmPercentageParameter.Value = _control.WarmPercentageNumeric10;
                    break;
                case "nudWarmValue11":
                    _viewModel.CctCurves.Parameters[10].WarmPercentageParameter.Value = _control.WarmPercentageNumeric11;
                    break;
                case "nudWarmValue12":
                    _viewModel.CctCurves.Parameters[11].WarmPercentageParameter.Value = _control.WarmPercentageNumeric12;
                    break;
                case "nudWarmValue13":
                    _viewModel.CctCurves.Parameters[12].WarmPercentageParameter.Value = _control.WarmPercentageNumeric13;
                    break;
                case "nudWarmValue14":
                    _viewModel.CctCurves.Parameters[13].WarmPercentageParameter.Value = _control.WarmPercentageNumeric14;
                    break;
                case "nudWarmValue15":
                    _viewModel.CctCurves.Parameters[14].WarmPercentageParameter.Value = _control.WarmPercentageNumeric15;
                    break;
                case "nudWarmValue16":
                    _viewModel.CctCurves.Parameters[15].WarmPercentageParameter.Value = _control.WarmPercentageNumeric16;
                    break;
                case "nudWarmValue17":
                    _viewModel.CctCurves.Parameters[16].WarmPercentageParameter.Value = _control.WarmPercentageNumeric17;
                    break;
                case "nudWarmValue18":
                    _viewModel.CctCurves.Parameters[17].WarmPercentageParameter.Value = _control.WarmPercentageNumeric18;
                    break;
                case "nudWarmValue19":
                    _viewModel.CctCurves.Parameters[18].WarmPercentageParameter.Value = _control.WarmPercentageNumeric19;
                    break;
                case "nudWarmValue20":
                    _viewModel.CctCurves.Parameters[19].WarmPercentageParameter.Value = _control.WarmPercentageNumeric20;
                    break;
                case "nudWarmValue21":
                    _viewModel.CctCurves.Parameters[20].WarmPercentageParameter.Value = _control.WarmPercentageNumeric21;
                    break;
                case "nudWarmValue22":
                    _viewModel.CctCurves.Parameters[21].WarmPercentageParameter.Value = _control.WarmPercentageNumeric22;
                    break;
                case "nudWarmValue23":
                    _viewModel.CctCurves.Parameters[22].WarmPercentageParameter.Value = _control.WarmPercentageNumeric23;
                    break;
                case "nudWarmValue24":
                    _viewModel.CctCurves.Parameters[23].WarmPercentageParameter.Value = _control.WarmPercentageNumeric24;
                    break;
                case "nudWarmValue25":
                    _viewModel.CctCurves.Parameters[24].WarmPercentageParameter.Value = _control.WarmPercentageNumeric25;
                    break;
                case "nudWarmValue26":
                    _viewModel.CctCurves.Parameters[25].WarmPercentageParameter.Value = _control.WarmPercentageNumeric26;
                    break;
                case "nudWarmValue27":
                    _viewModel.CctCurves.Parameters[26].WarmPercentageParameter.Value = _control.WarmPercentageNumeric27;
                    break;
                case "nudWarmValue28":
                    _viewModel.CctCurves.Parameters[27].WarmPercentageParameter.Value = _control.WarmPercentageNumeric28;
                    break;
                case "nudWarmValue29":
                    _viewModel.CctCurves.Parameters[28].WarmPercentageParameter.Value = _control.WarmPercentageNumeric29;
                    break;
                case "nudWarmValue30":
                    _viewModel.CctCurves.Parameters[29].WarmPercentageParameter.Value = _control.WarmPercentageNumeric30;
                    break;

                // Cold percentage fields complete the set with the same suffix-minus-one mapping
                // onto ColdPercentageParameter.
                case "nudColdValue01":
                    _viewModel.CctCurves.Parameters[0].ColdPercentageParameter.Value = _control.ColdPercentageNumeric01;
                    break;
                case "nudColdValue02":
                    _viewModel.CctCurves.Parameters[1].ColdPercentageParameter.Value = _control.ColdPercentageNumeric02;
                    break;
                case "nudColdValue03":
                    _viewModel.CctCurves.Parameters[2].ColdPercentageParameter.Value = _control.ColdPercentageNumeric03;
                    break;
                case "nudColdValue04":
                    _viewModel.CctCurves.Parameters[3].ColdPercentageParameter.Value = _control.ColdPercentageNumeric04;
                    break;
                case "nudColdValue05":
                    _viewModel.CctCurves.Parameters[4].ColdPercentageParameter.Value = _control.ColdPercentageNumeric05;
                    break;
                case "nudColdValue06":
                    _viewModel.CctCurves.Parameters[5].ColdPercentageParameter.Value = _control.ColdPercentageNumeric06;
                    break;
                case "nudColdValue07":
                    _viewModel.CctCurves.Parameters[6].ColdPercentageParameter.Value = _control.ColdPercentageNumeric07;
                    break;
                case "nudColdValue08":
                    _viewModel.CctCurves.Parameters[7].ColdPercentageParameter.Value = _control.ColdPercentageNumeric08;
                    break;
                case "nudColdValue09":
                    _viewModel.CctCurves.Parameters[8].ColdPercentageParameter.Value = _control.ColdPercentageNumeric09;
                    break;
                case "nudColdValue10":
                    _viewModel.CctCurves.Parameters[9].ColdPercentageParameter.Value = _control.ColdPercentageNumeric10;
                    break;
                case "nudColdValue11":
                    _viewModel.CctCurves.Parameters[10].ColdPercentageParameter.Value = _control.ColdPercentageNumeric11;
                    break;
                case "nudColdValue12":
                    _viewModel.CctCurves.Parameters[11].ColdPercentageParameter.Value = _control.ColdPercentageNumeric12;
                    break;
                case "nudColdValue13":
                    _viewModel.CctCurves.Parameters[12].ColdPercentageParameter.Value = _control.ColdPercentageNumeric13;
                    break;
                case "nudColdValue14":
                    _viewModel.CctCurves.Parameters[13].ColdPercentageParameter.Value = _control.ColdPercentageNumeric14;
                    break;
                case "nudColdValue15":
                    _viewModel.CctCurves.Parameters[14].ColdPercentageParameter.Value = _control.ColdPercentageNumeric15;
                    break;
                case "nudColdValue16":
                    _viewModel.CctCurves.Parameters[15].ColdPercentageParameter.Value = _control.ColdPercentageNumeric16;
                    break;
                case "nudColdValue17":
                    _viewModel.CctCurves.Parameters[16].ColdPercentageParameter.Value = _control.ColdPercentageNumeric17;
                    break;
                case "nudColdValue18":
                    _viewModel.CctCurves.Parameters[17].ColdPercentageParameter.Value = _control.ColdPercentageNumeric18;
                    break;
                case "nudColdValue19":
                    _viewModel.CctCurves.Parameters[18].ColdPercentageParameter.Value = _control.ColdPercentageNumeric19;
                    break;
                case "nudColdValue20":
                    _viewModel.CctCurves.Parameters[19].ColdPercentageParameter.Value = _control.ColdPercentageNumeric20;
                    break;
                case "nudColdValue21":
                    _viewModel.CctCurves.Parameters[20].ColdPercentageParameter.Value = _control.ColdPercentageNumeric21;
                    break;
                case "nudColdValue22":
                    _viewModel.CctCurves.Parameters[21].ColdPercentageParameter.Value = _control.ColdPercentageNumeric22;
                    break;
                case "nudColdValue23":
                    _viewModel.CctCurves.Parameters[22].ColdPercentageParameter.Value = _control.ColdPercentageNumeric23;
                    break;
                case "nudColdValue24":
                    _viewModel.CctCurves.Parameters[23].ColdPercentageParameter.Value = _control.ColdPercentageNumeric24;
                    break;
                case "nudColdValue25":
                    _viewModel.CctCurves.Parameters[24].ColdPercentageParameter.Value = _control.ColdPercentageNumeric25;
                    break;
                case "nudColdValue26":
                    _viewModel.CctCurves.Parameters[25].ColdPercentageParameter.Value = _control.ColdPercentageNumeric26;
                    break;
                case "nudColdValue27":
                    _viewModel.CctCurves.Parameters[26].ColdPercentageParameter.Value = _control.ColdPercentageNumeric27;
                    break;
                case "nudColdValue28":
                    _viewModel.CctCurves.Parameters[27].ColdPercentageParameter.Value = _control.ColdPercentageNumeric28;
                    break;
                case "nudColdValue29":
                    _viewModel.CctCurves.Parameters[28].ColdPercentageParameter.Value = _control.ColdPercentageNumeric29;
                    break;
                case "nudColdValue30":
                    _viewModel.CctCurves.Parameters[29].ColdPercentageParameter.Value = _control.ColdPercentageNumeric30;
                    break;
            }

        }

        #endregion

        /// <summary>
        /// Sets up this view itself: font-based auto-scaling with a 6x13 base unit, a starting size
        /// of 208x153, and auto-scroll enabled. The constructor calls it before the child control
        /// is created and added, and layout is suspended while these properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CctMultiChannelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "CctMultiChannelView";
            this.Size = new System.Drawing.Size(208, 153);
            this.ResumeLayout(false);
        }
    }
}
