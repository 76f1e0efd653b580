/*
 * Shows a read-only summary of a multi-channel CCT setup from a view model: the minimum, maximum
 * and current colour temperature in kelvin, the warm and cold efficacy, the number of active
 * curves and each curve's CCT, warm and cold percentage. The constructor builds the designer
 * controls, gathers the per-curve labels into three index-aligned lists, then fills them in. The
 * control's height grows with the number of active curves, and table rows for inactive curves
 * collapse to zero height.
 */
using FeatureCctMultiChannel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class CctMultiChannelSummary : SummaryBase
    {
        private const int HEIGHT_TO_NOT_SHOW = 0;
        private const int HEIGHT_TO_SHOW = 20;
        /// <summary>
        /// Height with no curve rows shown; each active curve adds CURVE_RECORD_HEIGHT, so three
        /// active curves give 180 + 3 × 20 = 240.
        /// </summary>
        private const int MINIMUM_HEIGHT = 180;
        private const int CURVE_RECORD_HEIGHT = 20;

        private readonly CctMultiChannelViewModel _viewModel;

        /// <summary>
        /// Index i holds the label for curve i + 1, and the warm and cold lists use the same order,
        /// so one index addresses one curve in all three lists.
        /// </summary>
        private List<LordeMex.ZentevikLabel> _inputCctValuesOfCurves;

        private List<LordeMex.ZentevikLabel> _inputWarmPercentageOfCurves;

        private List<LordeMex.ZentevikLabel> _inputColdPercentageOfCurves;


        public CctMultiChannelSummary(CctMultiChannelViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            ViewType = SummaryViewType.RowLayout;

            _viewModel = viewModel;
            grpCctMultiChannel.Text = _viewModel.ReadableName;
            // Must run before InitValues, because InitValues indexes the three label lists that
            // this call creates.
            ListLabels();
            InitValues();
        }

        /// <summary>
        /// Running total built up in InitValues and then copied to the control's Height.
        /// </summary>
        private int WidgetHeight { get; set; }

        protected sealed override void InitValues()
        {
            // Reset to the minimum on every call, so calling InitValues again does not add curve
            // heights on top of an earlier total.
            WidgetHeight = MINIMUM_HEIGHT;
            lblMinCctValueResult.Text = $"{_viewModel.MinCctValue.Value} {SummaryStrings.Kelvin}";
            lblMaxCctValueResult.Text = $"{_viewModel.MaxCctValue.Value} {SummaryStrings.Kelvin}";
            lblCctValueResult.Text = $"{_viewModel.CctValue.Value} {SummaryStrings.Kelvin}";
            lblWarmEfficacyResult.Text = _viewModel.WarmEfficacy.Value.ToString();
            lblColdEfficacyResult.Text = _viewModel.ColdEfficacy.Value.ToString();
            lblNumberOfCurvesResult.Text = _viewModel.NumberOfActiveCurves.Value.ToString();
            // Walks the maximum curve count, not just the active ones, so hidden rows still get
            // text; Max must not exceed 30, the length of each label list.
            for (int curveId = 0; curveId < _viewModel.NumberOfActiveCurves.Max; curveId++)
            {
                // A curve is shown when its zero-based index is below the active count; with Value
                // 2, curves 0 and 1 are shown and the rest are hidden.
                bool showCurveInformation = curveId < _viewModel.NumberOfActiveCurves.Value;
                if (showCurveInformation)
                {
                    WidgetHeight += CURVE_RECORD_HEIGHT;
                }

                _inputCctValuesOfCurves[curveId].Text = $"{_viewModel.CctCurves.Parameters[curveId].CctCurveValueParameter.Value} {SummaryStrings.Kelvin}";
                _inputWarmPercentageOfCurves[curveId].Text = $"{_viewModel.CctCurves.Parameters[curveId].WarmPercentageParameter.Value} {SummaryStrings.Percent}";
                _inputColdPercentageOfCurves[curveId].Text = $"{_viewModel.CctCurves.Parameters[curveId].ColdPercentageParameter.Value} {SummaryStrings.Percent}";

                // Curve rows start at table row 9, so curve 0 maps to row 9 and curve 29 to row
                // 38; a row height of 0 hides the row.
                tplCctMultiChannel.RowStyles[curveId + 9].Height = showCurveInformation ? HEIGHT_TO_SHOW : HEIGHT_TO_NOT_SHOW;
            }
            // Applied after the loop, once every active curve has added its height.
            Height = WidgetHeight;
        }

        /// <summary>
        /// Wires the designer labels into lists so InitValues can address them by curve index
        /// instead of by name.
        /// </summary>
        private void ListLabels()
        {
            _inputCctValuesOfCurves = new List<LordeMex.ZentevikLabel>() {
                lblCctValueCurve01, lblCctValueCurve02, lblCctValueCurve03, lblCctValueCurve04, lblCctValueCurve05,
                lblCctValueCurve06, lblCctValueCurve07, lblCctValueCurve08, lblCctValueCurve09, lblCctValueCurve10,
                lblCctValueCurve11, lblCctValueCurve12, lblCctValueCurve13, lblCctValueCurve14, lblCctValueCurve15,
                lblCctValueCurve16, lblCctValueCurve17, lblCctValueCurve18, lblCctValueCurve19, lblCctValueCurve20,
                lblCctValueCurve21, lblCctValueCurve22, lblCctValueCurve23, lblCctValueCurve24, lblCctValueCurve25,
                lblCctValueCurve26, lblCctValueCurve27, lblCctValueCurve28, lblCctValueCurve29, lblCctValueCurve30
            };

            _inputWarmPercentageOfCurves = new List<LordeMex.ZentevikLabel>() {
                lblWarmPercentageCurve01, lblWarmPercentageCurve02, lblWarmPercentageCurve03, lblWarmPercentageCurve04, lblWarmPercentageCurve05,
                lblWarmPercentageCurve06, lblWarmPercentageCurve07, lblWarmPercentageCurve08, lblWarmPercentageCurve09, lblWarmPercentageCurve10,
                lblWarmPercentageCurve11, lblWarmPercentageCurve12, lblWarmPercentageCurve13, lblWarmPercentageCurve14, lblWarmPercentageCurve15,
                lblWarmPercentageCurve16, lblWarmPercentageCurve17, lblWarmPercentageCurve18, lblWarmPercentageCurve19, lblWarmPercentageCurve20,
                lblWarmPercentageCurve21, lblWarmPercentageCurve22, lblWarmPercentageCurve23, lblWarmPercentageCurve24, lblWarmPercentageCurve25,
                lblWarmPercentageCurve26, lblWarmPercentageCurve27, lblWarmPercentageCurve28, lblWarmPercentageCurve29, lblWarmPercentageCurve30
            };

            _inputColdPercentageOfCurves = new List<LordeMex.ZentevikLabel>() {
                lblColdPercentageCurve01, lblColdPercentageCurve02, lblColdPercentageCurve03, lblColdPercentageCurve04, lblColdPercentageCurve05,
                lblColdPercentageCurve06, lblColdPercentageCurve07, lblColdPercentageCurve08, lblColdPercentageCurve09, lblColdPercentageCurve10,
                lblColdPercentageCurve11, lblColdPercentageCurve12, lblColdPercentageCurve13, lblColdPercentageCurve14, lblColdPercentageCurve15,
                lblColdPercentageCurve16, lblColdPercentageCurve17, lblColdPercentageCurve18, lblColdPercentageCurve19, lblColdPercentageCurve20,
                lblColdPercentageCurve21, lblColdPercentageCurve22, lblColdPercentageCurve23, lblColdPercentageCurve24, lblColdPercentageCurve25,
                lblColdPercentageCurve26, lblColdPercentageCurve27, lblColdPercentageCurve28, lblColdPercentageCurve29, lblColdPercentageCurve30
            };
        }
    }
}
