/*
 * Fills the value column of a three-row luminaire maintenance summary from its view model. Each of
 * the three raw values is compared against two marker values and the label is left blank on a
 * match; otherwise the value is shown, scaled by a view-model factor for the two rated-median
 * fields and followed by a unit for the first two. The constructor assigns _viewModel before
 * calling InitValues, which depends on it.
 */
using FeatureDiagnostics.DiiA;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class DiiADiagnosticsLuminaireMaintenanceSummary : SummaryBase
    {
        /// <summary>
        /// Markers are kept as strings and converted at comparison time, so each one must parse
        /// into the type used for it below (byte, Int16, UInt16), or Convert throws.
        /// </summary>
        private const string MASK_RATEDMEDIAN_VALUE = "255";
        private const string T_MASK_RATEDMEDIAN_VALUE = "254";
        private const string MASK_INTERNALGEAR_VALUE = "195";
        private const string T_MASK_INTERNALGEAR_VALUE = "194";
        private const string MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE = "65535";
        private const string T_MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE = "65534";
        private const int INTERNALGEAR_OFFSET = 60;

        private readonly DiiADiagnosticsLuminaireMaintenanceViewModel _viewModel;

        internal DiiADiagnosticsLuminaireMaintenanceSummary(DiiADiagnosticsLuminaireMaintenanceViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            grpDiiADiagnosticsLuminaireMaintenance.Text = FeatureSet.DiiADiagnosticsLuminaireMaintenance.ShortName;
            InitValues();
        }

        protected sealed override void InitValues()
        {
            // Example: a raw 254 or 255 blanks the label; a raw 10 with a factor of 1000 shows
            // "10000" followed by the hours string.
            if (_viewModel.RatedMedianUsefulLifeOfLuminaire.Value == System.Convert.ToByte(MASK_RATEDMEDIAN_VALUE) ||
                _viewModel.RatedMedianUsefulLifeOfLuminaire.Value == System.Convert.ToByte(T_MASK_RATEDMEDIAN_VALUE))
            {
                lblRatedMedianUsefulLifeOfLuminaireValue.Text = string.Empty;
            }
            else
            {
                lblRatedMedianUsefulLifeOfLuminaireValue.Text = (_viewModel.RatedMedianUsefulLifeOfLuminaire.Value *
                _viewModel.RatedMedianUsefulLifeOfLuminaireMultiplyFactor) + " " + SummaryStrings.Hours;
            }
            // The temperature is shown as the raw value with no scaling, and is blanked for 195 or
            // 194.
            if (_viewModel.InternalControlGearReferenceTemperature.Value == System.Convert.ToInt16(MASK_INTERNALGEAR_VALUE) ||
                _viewModel.InternalControlGearReferenceTemperature.Value == System.Convert.ToInt16(T_MASK_INTERNALGEAR_VALUE))
            {
                lblInternalControlGearReferenceTemperatureValue.Text = string.Empty;
            }
            else
            {
                lblInternalControlGearReferenceTemperatureValue.Text = _viewModel.InternalControlGearReferenceTemperature.Value + " " + SummaryStrings.DegreesCelcius;
            }
            if (_viewModel.RatedMedianUsefulLightSourceStarts.Value == System.Convert.ToUInt16(MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE) ||
                _viewModel.RatedMedianUsefulLightSourceStarts.Value == System.Convert.ToUInt16(T_MASK_RATEDMEDIANUSEFULLIGHTSOURCE_VALUE))
            {
                lblRatedMedianUsefulLightSourceStartsValue.Text = string.Empty;
            }
            else
            {
                // Unlike the other two rows, this product is written without a unit suffix.
                lblRatedMedianUsefulLightSourceStartsValue.Text = (_viewModel.RatedMedianUsefulLightSourceStarts.Value *
                _viewModel.RatedMedianUsefulLightSourceStartsMultiplyFactor).ToString();
            }
        }
    }
}
