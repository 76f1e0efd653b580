/*
 * Shows the dwell time view model's Active and Enabled flags as Yes or No labels, in a group box
 * titled with the model's readable name; the constructor fills them once through InitValues.
 */
using FeatureDwellTime;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class DwellTimeSummary : SummaryBase
    {
        private readonly DwellTimeViewModel _viewModel;

        internal DwellTimeSummary(DwellTimeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            groupBoxDwellTime.Text = _viewModel.ReadableName;
            // Runs only after the designer labels exist and _viewModel is assigned, since
            // InitValues reads both.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            lblActivatedValue.Text = _viewModel.Active.Value ? SummaryStrings.Yes : SummaryStrings.No;
            lblEnabledValue.Text = _viewModel.Enabled.Value ? SummaryStrings.Yes : SummaryStrings.No;
        }
    }
}
