/*
 * Fills a summary panel with the view model's settings, each shown as a formatted value with a
 * unit string. The constructor builds the designer controls first, then sets the row layout and
 * group title, and only then calls InitValues, which writes into those labels.
 */
using LordeMex;
using System.Windows.Forms;
using FeatureDali202;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class Dali202Summary : SummaryBase
    {
        /// <summary>
        /// An emergency level equal to this value is shown as the "do nothing" text instead of a
        /// number.
        /// </summary>
        private const int MASK = 0xFF;

        private readonly Dali202ViewModel _viewModel;

        internal Dali202Summary(Dali202ViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            grpDali202.Text = Utility.FeatureSet.Dali202.ShortName;
            InitValues();
        }

        protected sealed override void InitValues()
        {
            lblEmergencyLevelValue.Text = _viewModel.EmergencyLevel.Value != MASK ? _viewModel.EmergencyLevel.Value.ToString() : SummaryStrings.DoNothing;
            // The stored prolong time is scaled by the view model's factor before being shown in
            // minutes.
            lblProlongTimeValue.Text = string.Format("{0} {1}", _viewModel.ProlongTime.Value * _viewModel.ProlongTimeMultiplyFactor, SummaryStrings.Minutes);
            lblFunctionTestIntervalValue.Text = string.Format("{0} {1}", _viewModel.FunctionTestInterval.Value, SummaryStrings.Days);
            lblDurationTestIntervalValue.Text = string.Format("{0} {1}", _viewModel.DurationTestInterval.Value, SummaryStrings.Weeks);
            lblTestExecutionTimeoutValue.Text = string.Format("{0} {1}", _viewModel.TestExecutionTimeout.Value, SummaryStrings.Days);
            lblLampEmergencyTimeValue.Text = string.Format("{0} {1}", _viewModel.LampEmergencyTime.Value, SummaryStrings.Hours);
            // The stored value is multiplied by 4 before display, so 10 shows as 40 followed by
            // the hours text.
            lblLampTotalOperationTimeValue.Text = string.Format("{0} {1}", _viewModel.LampTotalOperationTime.Value * 4, SummaryStrings.Hours);
        }
    }
}
