/*
 * Shows a read-only LPT summary panel in a row layout, filling its three value labels from the
 * view model once, when the constructor calls InitValues after the designer controls exist.
 */
using System.Linq;

using FeatureLpt;
using LordeMex;

namespace MultiOne.Forms.Summary.Views {
    internal partial class LptSummary : SummaryBase
    {
        private readonly LptViewModel _viewModel;

        internal LptSummary(LptViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;

            InitValues();
        }

        protected override sealed void InitValues()
        {
            // Execution state and test result texts come from lookup tables keyed by the current
            // value.
            lblExecutionStateValue.Text = LptViewModelDefaults.ExecutionStateDefaults[_viewModel.ExecutionState.Value];
            // The test id is left blank when no test ids are available.
            lblTestIdValue.Text = _viewModel.AvailableTestId.Any() ? _viewModel.TestId.Value.ToString() : string.Empty;
            lblTestResultValue.Text = LptViewModelDefaults.TestResultDefaults[_viewModel.TestResult.Value];
        }
    }
}
