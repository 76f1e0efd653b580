/*
 * Fills a two-row summary panel from a Dali207 view model: the fast fade time is always shown, and
 * the dimming curve is shown as a name only when the summary helper accepts the model's value.
 */
using System.Windows.Forms;
using FeatureDali207;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    //ReSharper disable once InconsistentNaming
    internal partial class Dali207Summary : SummaryBase
    {
        private readonly Dali207ViewModel _viewModel;

        internal Dali207Summary(Dali207ViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            philipsGroupBox1.Text = FeatureSet.Dali207.ShortName;
            // Runs last because InitValues reads _viewModel and the labels built above.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            string[] dimmingCurves = { "Logarithmic", "Linear" };

            FadeTimePlaceHolder.Text = _viewModel.FastFadeTime.Value.ToString();


            // The curve value indexes the two names, so 0 gives "Logarithmic" and 1 gives
            // "Linear"; if the helper rejects it, the label keeps its designer text.
            if (Dali207SummaryHelper.IsValidDimmingCurve(_viewModel))
            {
                DimmingCurvePlaceHolder.Text = dimmingCurves[_viewModel.DimmingCurve.Value].ToString();
            }
        }
    }
}
