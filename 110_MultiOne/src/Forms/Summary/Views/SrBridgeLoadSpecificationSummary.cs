/*
 * Builds a row-layout summary panel showing a power limit and a minimum lamp detection dim level,
 * each with unit text from SummaryStrings. The constructor lays out the labels, retitles the group
 * box with the view model's readable name, then writes both values once.
 */
using FeatureGenerics.ViewModel;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class SrBridgeLoadSpecificationSummary : SummaryBase
    {
        #region private variables

        private readonly FeatureSrBridgeLoadSpecification.SrBridgeLoadSpecificationViewModel _viewModel;

        #endregion

        #region ctor

        /// <summary>
        /// Instantiates the view and sets the data context to viewModel.
        /// </summary>
        /// <param name="viewModel"></param>
        public SrBridgeLoadSpecificationSummary(FeatureSrBridgeLoadSpecification.SrBridgeLoadSpecificationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            ViewType = SummaryViewType.RowLayout;
            _viewModel = viewModel;
            groupBoxSrBridgeLoadSpec.Text = _viewModel.ReadableName;
            // Runs last because it needs both the labels from InitializeComponent and _viewModel.
            InitValues();
        }

        #endregion

        #region Override Methods

        protected sealed override void InitValues()
        {
           
            // Value and unit are joined by one space, so a value of 40 gives "40 " followed by
            // SummaryStrings.Watt.
            lblPowerLimitValue.Text = string.Format("{0} {1}", _viewModel.PowerLimit.Value, SummaryStrings.Watt);
            lblMinimumLampDetectionDimLevelValue.Text = string.Format("{0} {1}", _viewModel.MinimumLampDetectionDimLevel.Value, SummaryStrings.Percent);
        }

        #endregion
    }
}
