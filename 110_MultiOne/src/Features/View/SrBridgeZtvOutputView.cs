/*
 * Hosts one feature control that fills this view and keeps it in step with a view model holding a
 * curve selection and a list of user-specified curve points. The constructor fills the curve combo
 * box, subscribes to the control's two change events, copies model values into the control with
 * its events suspended, then sets whether editing is allowed from the privileges adapter. Values
 * go model-to-control through PutValuesInView and control-to-model through the two event handlers.
 * Output voltages are multiplied by a factor read from the first curve point on the way in and
 * divided by it on the way out. DisposeControls detaches the handlers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FeatureSrBridgeZtvOutput;

namespace MultiOne.Features.View
{
    /// <summary>
    /// View for the curve output feature: it does no layout of its own beyond InitializeComponent
    /// and hands all display and input to the hosted control, converting between model values and
    /// the values the control shows.
    /// </summary>
    internal class SrBridgeZtvOutputView : ViewBase
    {
        /// <summary>
        /// Source of the curve selection and of the indexed list of curve points; the handlers
        /// write user edits straight back into it.
        /// </summary>
        private readonly SrBridgeZtvOutputViewModel _viewModel;
        /// <summary>
        /// Queried once, at construction, to decide whether the control accepts edits.
        /// </summary>
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;
        /// <summary>
        /// Created in the constructor and docked to fill the view; every value shown and every edit
        /// made passes through it.
        /// </summary>
        private readonly LordeMex.Features.ZentevikSrBridgeZtvOutputControl _control;

        /// <summary>
        /// Scale between stored output voltage and shown value: shown = stored * factor, stored =
        /// shown / factor. Starts at 0.1 and is replaced by the first curve point's factor whenever
        /// the point list is non-empty, so with 0.1 a stored 120 shows as 12.0.
        /// </summary>
        private double _outputVoltageMultiplyFactor = 0.1;

        /// <summary>
        /// Order matters here: the control is created and docked, then the combo box is filled,
        /// then the handlers are attached, and only then are model values pushed in while events
        /// are suspended, so setting those values does not run the handlers.
        /// </summary>
        internal SrBridgeZtvOutputView(SrBridgeZtvOutputViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();

            _control = new LordeMex.Features.ZentevikSrBridgeZtvOutputControl
            {
                Dock = DockStyle.Fill
            };
            // Adding the control to Controls makes it a child of this view, so it is laid out and
            // shown with it.
            Controls.Add(_control);

            // Fills the selection list from the defaults before PutValuesInView assigns a selected
            // value.
            _control.InitializeZtvCurveSelectionComboBox(SrBridgeZtvOutputViewModelDefaults.ZtvCurves);

            _control.ZtvCurveSelectionChanged += ControlOnZtvCurveSelectionChanged;
            _control.UserSpecifiedCurveChanged += ControlOnUserSpecifiedCurveChanged;

            // Calling this from the constructor runs this class's own implementation, because the
            // override is sealed and no subclass can replace it.
            PutValuesInView();
            // Privileges are applied after values are in place and are not checked again by later
            // PutValuesInView calls.
            InitializePrivileges();
        }

        /// <summary>
        /// Unsubscribes the two handlers attached in the constructor, so the control can no longer
        /// write edits into the view model once this view is disposed.
        /// </summary>
        protected override bool DisposeControls()
        {
            _control.ZtvCurveSelectionChanged -= ControlOnZtvCurveSelectionChanged;
            _control.UserSpecifiedCurveChanged -= ControlOnUserSpecifiedCurveChanged;
            return true;
        }

        /// <summary>
        /// Copies the current view model state into the control. SuspendEvents and ResumeEvents
        /// wrap the writes, so values pushed in here are not reported back as user edits and
        /// written into the model again.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            _control.SuspendEvents();
            UpdateZtvCurveSelection();
            UpdateUserSpecifiedCurves();
            _control.ResumeEvents();
        }

        /// <summary>
        /// Enables or disables editing on the control depending on whether the user may modify this
        /// feature's configuration.
        /// </summary>
        private void InitializePrivileges()
        {
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.SrBridgeZtvOutput, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Shows the selection's status as a border state with its message, then sets the selected
        /// value itself.
        /// </summary>
        private void UpdateZtvCurveSelection()
        {
            _control.ZtvCurveSelectionStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ZtvCurveSelection.Status);
            _control.ZtvCurveSelectionStatusMessage = _viewModel.ZtvCurveSelection.StatusMessage;
            _control.ZtvCurveSelection = _viewModel.ZtvCurveSelection.Value;
        }

        /// <summary>
        /// Pushes the curve point ranges, the status and the values of points 0 to 18 into the
        /// control, scaling each output voltage by the current factor.
        /// </summary>
        private void UpdateUserSpecifiedCurves()
        {
            // Factor and ranges are refreshed only when at least one point exists; otherwise the
            // factor keeps its last value, which is 0.1 until a non-empty list has been seen.
            if (_viewModel.UserSpecifiedCurves.Parameters.Any())
            {
                var firstUserSpecifiedCurve = _viewModel.UserSpecifiedCurves.Parameters.First();

                // The first point's factor is used to scale every point, not just the first.
                _outputVoltageMultiplyFactor = firstUserSpecifiedCurve.OutputVoltageMultiplyFactor;

                // The dim level range is passed unchanged. For output voltage only the maximum is
                // scaled and rounded with Convert.ToInt32, which rounds half to even; the minimum
                // is passed as stored. With a maximum of 200 and a factor of 0.1, the control gets
                // 20.
                _control.InitializeUserSpecifiedCurveDefaults(firstUserSpecifiedCurve.DimLevel.Min, firstUserSpecifiedCurve.DimLevel.Max,
                    firstUserSpecifiedCurve.OutputVoltage.Min, Convert.ToInt32(firstUserSpecifiedCurve.OutputVoltage.Max * _outputVoltageMultiplyFactor));
            }

            // Status and message describe the point list as a whole, not any single point.
            _control.UserSpecifiedCurveStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.UserSpecifiedCurves.Status);
            _control.UserSpecifiedCurveStatusMessage = _viewModel.UserSpecifiedCurves.StatusMessage;
            // Each point becomes a pair: Key is the shown output voltage and Value is the dim
            // level. Indexes 0 to 18 are read regardless of the Any check above, so the list must
            // hold at least 19 entries. Example: stored voltage 120, dim 50 and factor 0.1 give
            // the pair (12.0, 50).
            _control.UserSpecifiedCurve0 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[0].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[0].DimLevel.Value);
            _control.UserSpecifiedCurve1 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[1].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[1].DimLevel.Value);
            _control.UserSpecifiedCurve2 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[2].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[2].DimLevel.Value);
            _control.UserSpecifiedCurve3 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[3].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[3].DimLevel.Value);
            _control.UserSpecifiedCurve4 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[4].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[4].DimLevel.Value);
            _control.UserSpecifiedCurve5 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[5].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[5].DimLevel.Value);
            _control.UserSpecifiedCurve6 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[6].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[6].DimLevel.Value);
            _control.UserSpecifiedCurve7 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[7].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[7].DimLevel.Value);
            _control.UserSpecifiedCurve8 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[8].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[8].DimLevel.Value);
            _control.UserSpecifiedCurve9 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[9].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[9].DimLevel.Value);
            _control.UserSpecifiedCurve10 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[10].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[10].DimLevel.Value);
            _control.UserSpecifiedCurve11 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[11].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[11].DimLevel.Value);
            _control.UserSpecifiedCurve12 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[12].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[12].DimLevel.Value);
            _control.UserSpecifiedCurve13 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[13].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[13].DimLevel.Value);
            _control.UserSpecifiedCurve14 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[14].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[14].DimLevel.Value);
            _control.UserSpecifiedCurve15 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[15].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[15].DimLevel.Value);
            _control.UserSpecifiedCurve16 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[16].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[16].DimLevel.Value);
            _control.UserSpecifiedCurve17 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[17].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[17].DimLevel.Value);
            // Index 18 is the last point passed to the control; any entries beyond it are not
            // shown.
            _control.UserSpecifiedCurve18 = new System.Collections.Generic.KeyValuePair<double, int>(_viewModel.UserSpecifiedCurves.Parameters[18].OutputVoltage.Value * _outputVoltageMultiplyFactor, _viewModel.UserSpecifiedCurves.Parameters[18].DimLevel.Value);
        }

        /// <summary>
        /// Copies the newly selected curve from the control into the view model.
        /// </summary>
        private void ControlOnZtvCurveSelectionChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.ZtvCurveSelection.Value = _control.ZtvCurveSelection;
        }

        /// <summary>
        /// Reacts to one edited field. Its name tells which point and which half changed:
        /// "nudInputVoltageN" updates OutputVoltage of point N, and "nudDimlevelN" updates DimLevel
        /// of point N. Names not listed are ignored. Only the named field is written; the other
        /// half of that point is left as it is.
        /// </summary>
        private void ControlOnUserSpecifiedCurveChanged(object sender, LordeMex.Features.PropertyEventArgs srBridgeZtvOutputEventArgs)
        {
            // The match on Name is exact and case-sensitive, so the strings here must equal the
            // control's field names.
            switch (srBridgeZtvOutputEventArgs.Name)
            {
                case "nudInputVoltage0":
                    // The shown voltage is divided by the factor to get the stored value.
                    // Convert.ToByte(double) rounds to the nearest whole number, so a quotient
                    // such as 12.0 / 0.1 that lands a hair off 120 still stores 120. It throws
                    // OverflowException outside 0 to 255.
                    _viewModel.UserSpecifiedCurves.Parameters[0].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve0.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel0":
                    // Dim level comes from the pair's Value. Convert.ToByte on a whole number does
                    // no rounding and throws OverflowException outside 0 to 255.
                    _viewModel.UserSpecifiedCurves.Parameters[0].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve0.Value);
                    break;
                case "nudInputVoltage1":
                    _viewModel.UserSpecifiedCurves.Parameters[1].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve1.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel1":
                    _viewModel.UserSpecifiedCurves.Parameters[1].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve1.Value);
                    break;
                case "nudInputVoltage2":
                    _viewModel.UserSpecifiedCurves.Parameters[2].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve2.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel2":
                    _viewModel.UserSpecifiedCurves.Parameters[2].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve2.Value);
                    break;
                case "nudInputVoltage3":
                    _viewModel.UserSpecifiedCurves.Parameters[3].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve3.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel3":
                    _viewModel.UserSpecifiedCurves.Parameters[3].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve3.Value);
                    break;
                case "nudInputVoltage4":
                    _viewModel.UserSpecifiedCurves.Parameters[4].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve4.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel4":
                    _viewModel.UserSpecifiedCurves.Parameters[4].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve4.Value);
                    break;
                case "nudInputVoltage5":
                    _viewModel.UserSpecifiedCurves.Parameters[5].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve5.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel5":
                    _viewModel.UserSpecifiedCurves.Parameters[5].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve5.Value);
                    break;
                case "nudInputVoltage6":
                    _viewModel.UserSpecifiedCurves.Parameters[6].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve6.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel6":
                    _viewModel.UserSpecifiedCurves.Parameters[6].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve6.Value);
                    break;
                case "nudInputVoltage7":
                    _viewModel.UserSpecifiedCurves.Parameters[7].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve7.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel7":
                    _viewModel.UserSpecifiedCurves.Parameters[7].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve7.Value);
                    break;
                case "nudInputVoltage8":
                    _viewModel.UserSpecifiedCurves.Parameters[8].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve8.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel8":
                    _viewModel.UserSpecifiedCurves.Parameters[8].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve8.Value);
                    break;
                case "nudInputVoltage9":
                    _viewModel.UserSpecifiedCurves.Parameters[9].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve9.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel9":
                    _viewModel.UserSpecifiedCurves.Parameters[9].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve9.Value);
                    break;
                case "nudInputVoltage10":
                    _viewModel.UserSpecifiedCurves.Parameters[10].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve10.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel10":
                    _viewModel.UserSpecifiedCurves.Parameters[10].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve10.Value);
                    break;
                case "nudInputVoltage11":
                    _viewModel.UserSpecifiedCurves.Parameters[11].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve11.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel11":
                    _viewModel.UserSpecifiedCurves.Parameters[11].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve11.Value);
                    break;
                case "nudInputVoltage12":
                    _viewModel.UserSpecifiedCurves.Parameters[12].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve12.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel12":
                    _viewModel.UserSpecifiedCurves.Parameters[12].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve12.Value);
                    break;
                case "nudInputVoltage13":
                    _viewModel.UserSpecifiedCurves.Parameters[13].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve13.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel13":
                    _viewModel.UserSpecifiedCurves.Parameters[13].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve13.Value);
                    break;
                case "nudInputVoltage14":
                    _viewModel.UserSpecifiedCurves.Parameters[14].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve14.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel14":
                    _viewModel.UserSpecifiedCurves.Parameters[14].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve14.Value);
                    break;
                case "nudInputVoltage15":
                    _viewModel.UserSpecifiedCurves.Parameters[15].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve15.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel15":
                    _viewModel.UserSpecifiedCurves.Parameters[15].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve15.Value);
                    break;
                case "nudInputVoltage16":
                    _viewModel.UserSpecifiedCurves.Parameters[16].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve16.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel16":
                    _viewModel.UserSpecifiedCurves.Parameters[16].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve16.Value);
                    break;
                case "nudInputVoltage17":
                    _viewModel.UserSpecifiedCurves.Parameters[17].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve17.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel17":
                    _viewModel.UserSpecifiedCurves.Parameters[17].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve17.Value);
                    break;
                // Point 18 is the last one handled, matching the last pair set in
                // UpdateUserSpecifiedCurves.
                case "nudInputVoltage18":
                    _viewModel.UserSpecifiedCurves.Parameters[18].OutputVoltage.Value = Convert.ToByte(_control.UserSpecifiedCurve18.Key / _outputVoltageMultiplyFactor);
                    break;
                case "nudDimlevel18":
                    _viewModel.UserSpecifiedCurves.Parameters[18].DimLevel.Value = Convert.ToByte(_control.UserSpecifiedCurve18.Value);
                    break;
            }
        }

        /// <summary>
        /// Sets font-based auto-scaling at 6 by 13 units and a fixed initial size of 341 by 641
        /// pixels. Layout is suspended while these are set and resumed without forcing an immediate
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SrBridgeZtvOutputView";
            Size = new Size(341, 641);
            ResumeLayout(false);
        }
    }
}
