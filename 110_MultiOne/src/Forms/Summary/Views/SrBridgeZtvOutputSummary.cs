/*
 * Shows a read-only summary of the ZTV output settings of a view model. The constructor builds the
 * designer labels, collects the per-point labels into two index-aligned lists and then calls
 * InitValues. InitValues shows the name of the selected curve. When the selection is the
 * user-specified curve, it also fills and shows a table of output voltage and dim level points. It
 * then sets a minimum height that fits whichever layout is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FeatureSrBridgeZtvOutput;
using LordeMex;
using PhilipsLabel = LordeMex.ZentevikLabel;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class SrBridgeZtvOutputSummary : SummaryBase
    {
        #region Constants

        /// <summary>
        /// Selection value that marks a user-defined curve; only this value makes the header labels
        /// and point labels visible.
        /// </summary>
        private const int USER_SPECIFIED_CURVE = 255;

        /// <summary>
        /// Minimum height when only the curve selection row is shown; HEIGHT_USER_SELECTED_CURVE is
        /// added on top when the point table is shown.
        /// </summary>
        private const int DEFAULT_HEIGHT = 55;

        private const int HEIGHT_USER_SELECTED_CURVE = 250;

        #endregion

        #region Data members

        private readonly SrBridgeZtvOutputViewModel _viewModel;

        /// <summary>
        /// Both lists hold 19 labels in the same index order, so the i-th curve parameter fills the
        /// i-th entry of each list.
        /// </summary>
        private List<PhilipsLabel> _inputVoltageLabels;
        private List<PhilipsLabel> _dimLevelLabels;

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// InitializeComponent must run before ListLabels, because the label fields are null until
        /// the designer code creates them.
        /// </summary>
        internal SrBridgeZtvOutputSummary(SrBridgeZtvOutputViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;

            // Must run before InitValues, which indexes these lists.
            ListLabels();

            // Setting form title
            grpSrBridgeZtvOutput.Text = _viewModel.ReadableName;

            // Make bold header label's
            lblUserSpecifiedCurve.Bold = true;
            lblOutputVoltageColumnOne.Bold = true;
            lblOutputVoltageColumnTwo.Bold = true;
            lblDimlevelColumnOne.Bold = true;
            lblDimlevelColumnTwo.Bold = true;

            // Forces the control handle to be created before the values are applied.
            CreateControl();
            InitValues();
        }
        #endregion Construction and Finalization

        #region IFromValues Members

        /// <summary>
        /// The curve name comes from the ZtvCurves dictionary; a selection value not found there
        /// leaves the label empty instead of throwing.
        /// </summary>
        protected sealed override void InitValues()
        {
            // Update curve selection label
            lblZtvCurveSelectionValue.Text = SrBridgeZtvOutputViewModelDefaults.ZtvCurves.ContainsKey(_viewModel.ZtvCurveSelection.Value) ? SrBridgeZtvOutputViewModelDefaults.ZtvCurves[_viewModel.ZtvCurveSelection.Value] : string.Empty;

            // Show custom ZTV if the selected curve is user specified curve
            bool isUserSpecifiedCurve = _viewModel.ZtvCurveSelection.Value.Equals(USER_SPECIFIED_CURVE);

            lblUserSpecifiedCurve.Visible = isUserSpecifiedCurve;
            lblOutputVoltageColumnOne.Visible = isUserSpecifiedCurve;
            lblOutputVoltageColumnTwo.Visible = isUserSpecifiedCurve;
            lblDimlevelColumnOne.Visible = isUserSpecifiedCurve;
            lblDimlevelColumnTwo.Visible = isUserSpecifiedCurve;

            // Update Input voltage and dim level
            int index = 0;

            // Writes one parameter per row. Parameters beyond the first are placed by position,
            // not by any key.
            foreach (var userSpecifiedCurve in _viewModel.UserSpecifiedCurves.Parameters)
            {

                // The stored value is scaled before display. For example, a value of 20 with a
                // factor of 0.5 shows as 10 followed by the volt unit string.
                _inputVoltageLabels[index].Text = $"{Convert.ToDouble(userSpecifiedCurve.OutputVoltage.Value) * userSpecifiedCurve.OutputVoltageMultiplyFactor} {SummaryStrings.Volt}";
                _inputVoltageLabels[index].Visible = isUserSpecifiedCurve;

                _dimLevelLabels[index].Text = $"{ userSpecifiedCurve.DimLevel.Value} {SummaryStrings.Percent}";
                _dimLevelLabels[index].Visible = isUserSpecifiedCurve;
                index++;
            }

            // A user-specified curve gives 55 + 250 = 305 as the minimum height; any other
            // selection gives 55.
            int height = DEFAULT_HEIGHT;
            height += isUserSpecifiedCurve ? HEIGHT_USER_SELECTED_CURVE : 0;
            Size minSize = new Size(PreferredSize.Width, height);
            // Keeps the current preferred width and hands the assignment to
            // Threading.ExecuteAction with this control, instead of setting it directly.
            Threading.ExecuteAction(() => MinimumSize = minSize, this);
        }
        #endregion // IFromValues Members

        #region Helper methods

        /// <summary>
        /// Method to list input voltage and dim level labels.
        /// </summary>
        private void ListLabels()
        {
            // In the designer layout, indices 0–9 sit in the left column pair (rows 5–14) and
            // 10–18 in the right column pair (rows 5–13). Reordering these entries changes which
            // row shows which curve point.
            _inputVoltageLabels = new List<PhilipsLabel>
            {
                lblInputVoltage0Value,
                lblInputVoltage1Value,
                lblInputVoltage2Value,
                lblInputVoltage3Value,
                lblInputVoltage4Value,
                lblInputVoltage5Value,
                lblInputVoltage6Value,
                lblInputVoltage7Value,
                lblInputVoltage8Value,
                lblInputVoltage9Value,
                lblInputVoltage10Value,
                lblInputVoltage11Value,
                lblInputVoltage12Value,
                lblInputVoltage13Value,
                lblInputVoltage14Value,
                lblInputVoltage15Value,
                lblInputVoltage16Value,
                lblInputVoltage17Value,
                lblInputVoltage18Value
            };

            _dimLevelLabels = new List<PhilipsLabel>
            {
                lblDimlevel0Value,
                lblDimlevel1Value,
                lblDimlevel2Value,
                lblDimlevel3Value,
                lblDimlevel4Value,
                lblDimlevel5Value,
                lblDimlevel6Value,
                lblDimlevel7Value,
                lblDimlevel8Value,
                lblDimlevel9Value,
                lblDimlevel10Value,
                lblDimlevel11Value,
                lblDimlevel12Value,
                lblDimlevel13Value,
                lblDimlevel14Value,
                lblDimlevel15Value,
                lblDimlevel16Value,
                lblDimlevel17Value,
                lblDimlevel18Value
            };
        }
        #endregion
    }
}
