/*
 * Builds a summary panel row that shows the view model's FeatureEnabled flag as a Yes or No label,
 * set once while the view is constructed.
 */
using FeatureGenerics.ViewModel;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class CodedLightSummary : SummaryBase
    {
        private readonly FeatureCodedLight.CodedLightViewModel _viewModel;

        #region ctor

        /// <summary>
        /// Instantiates the view and sets the data context to viewModel.
        /// </summary>
        /// <param name="viewModel"></param>
        public CodedLightSummary(FeatureCodedLight.CodedLightViewModel viewModel) : base(viewModel)
        {
            // Must run before InitValues, which writes to enabledLabel created here.
            InitializeComponent();
            
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            InitValues();
        }

        #endregion ctor

        #region private methods

        protected sealed override void InitValues()
        {
            // Replaces the designer's placeholder "No" with the matching SummaryStrings text.
            enabledLabel.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
        }
        #endregion private methods
    }
}
