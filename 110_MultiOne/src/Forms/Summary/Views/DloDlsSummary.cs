/*
 * Shows a read-only summary of the DLO/DLS settings: the constructor builds the layout, titles the
 * group from the view model's ReadableName, then fills two Yes/No labels.
 */
namespace MultiOne.Forms.Summary.Views
{
    using FeatureDloDls;

    internal partial class DloDlsSummary : SummaryBase
    {
        private readonly DloDlsViewModel _viewModel;

        internal DloDlsSummary(DloDlsViewModel viewModel)
            : base(viewModel)
        {
            // Must run first, because the group box and value labels are created here and the
            // lines below would otherwise hit null fields.
            this.InitializeComponent();

            this._viewModel = viewModel;

            this.grpDloDls.Text = this._viewModel.ReadableName;

            this.InitValues();
        }

        /// <summary>
        /// Each label shows a flag's current Value as SummaryStrings.Yes or No.
        /// </summary>
        protected sealed override void InitValues()
        {
            //DLO
            this.lblDloEnabledValue.Text = this._viewModel.Override.Value ? SummaryStrings.Yes : SummaryStrings.No;

            //DLS
            this.lblDlsEnabledValue.Text = this._viewModel.Switching.Value ? SummaryStrings.Yes : SummaryStrings.No;
        }
    }
}
