/*
 * Builds a summary panel that shows four scene settings (red, purple, green and yellow) from its
 * view model as text. The constructor creates the labels, titles the group box with the view
 * model's readable name, then fills the values once.
 */
using FeatureGenerics.ViewModel;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class Lcu2071Summary : SummaryBase
    {
        #region private variables

        private readonly FeatureLcu2071.Lcu2071ViewModel _viewModel;

        #endregion

        #region ctor

        public Lcu2071Summary(FeatureLcu2071.Lcu2071ViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

            // Stored before InitValues, which reads all four scene settings from it.
            _viewModel = viewModel;
            grpLcu2071.Text = _viewModel.ReadableName;
            InitValues();
        }

        #endregion

        #region Override Methods

        protected sealed override void InitValues()
        {
            // Each scene's Value is the key into the shared SceneSettings table, which supplies
            // the text shown.
            lblRedSceneValue.Text = FeatureLcu2071.Lcu2071ViewModelDefaults.SceneSettings[_viewModel.RedSceneSettings.Value];
            lblPurpleSceneValue.Text = FeatureLcu2071.Lcu2071ViewModelDefaults.SceneSettings[_viewModel.PurpleSceneSettings.Value];
            lblGreenSceneValue.Text = FeatureLcu2071.Lcu2071ViewModelDefaults.SceneSettings[_viewModel.GreenSceneSettings.Value];
            lblYellowSceneValue.Text = FeatureLcu2071.Lcu2071ViewModelDefaults.SceneSettings[_viewModel.YellowSceneSettings.Value];
           
        }

        #endregion
    }
}
