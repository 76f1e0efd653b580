/*
 * Shows a read-only summary of driver temperature protection settings in a two-column table. The
 * constructor builds the layout, titles the group from the feature set's short name and then calls
 * InitValues. InitValues writes each value label, turning raw temperatures into degrees by
 * subtracting a fixed offset. Rows the view model reports as absent are hidden and collapsed.
 */
namespace MultiOne.Forms.Summary.Views
{
    using FeatureDriverTemperatureProtection;

    using System;
    using System.Windows.Forms;

    using Utility;

    internal partial class DriverTemperatureProtectionSummary : SummaryBase
    {
        private readonly DriverTemperatureProtectionViewModel _viewModel;
        /// <summary>
        /// Offset subtracted from every raw temperature before display, so a stored 80 shows as 25
        /// (80 - 55).
        /// </summary>
        private const int VALUE_SHIFT = 55;

        private LordeMex.ZentevikLabel lblEnabledValue;
        private LordeMex.ZentevikLabel lblStartDimValue; 
        private LordeMex.ZentevikLabel lblStopDimValue;
        private LordeMex.ZentevikGroupBox grpDriverTemperatureProtection;
        private TableLayoutPanel tlpDriverTemperatureProtection;
        private LordeMex.ZentevikLabel lblShutdownValue;
        private LordeMex.ZentevikLabel lblDimLevelValue;
        private LordeMex.ZentevikLabel lblEnabled;
        private LordeMex.ZentevikLabel lblShutdown;
        private LordeMex.ZentevikLabel lblStopDim;

        internal DriverTemperatureProtectionSummary(DriverTemperatureProtectionViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();

            this._viewModel = viewModel;

            // The title comes from the shared feature set entry rather than from the view model.
            this.grpDriverTemperatureProtection.Text = FeatureSet.DriverTemperatureProtection.ShortName;

            this.InitValues();
        }

        protected sealed override void InitValues()
        {
            //Enabled
            if (this._viewModel.HasEnabled)
            {
                this.lblEnabledValue.Text = this._viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            }
            else
            {
                this.lblEnabled.Visible = false;
                this.lblEnabledValue.Visible = false;
                // Row 0 is the 8-pixel spacer, so index 1 is the Enabled row; setting its height
                // to zero closes the gap left by the hidden labels.
                tlpDriverTemperatureProtection.RowStyles[1].Height = 0.0f;
            }

            //Start Dim
            this.lblStartDimValue.Text = $"{this._viewModel.StartDim.Value - VALUE_SHIFT} {SummaryStrings.DegreesCelcius}";

            //Stop dim
            if (this._viewModel.HasStopDim)
            {
                this.lblStopDimValue.Text = $"{this._viewModel.StopDim.Value - VALUE_SHIFT} {SummaryStrings.DegreesCelcius}";
            }
            else
            {
                this.lblStopDim.Visible = false;
                this.lblStopDimValue.Visible = false;
                // Index 3 is the Stop dim row, matching where its labels were placed in the table.
                tlpDriverTemperatureProtection.RowStyles[3].Height = 0.0f;
            }

            //Shutdown
            if (this._viewModel.HasShutdown)
            {
                // A value equal to ShutDownDisabledValue shows as Disabled; any other value is
                // shifted, so 125 shows as 70 °C.
                this.lblShutdownValue.Text =
                    this._viewModel.ShutDown.Value.Equals(this._viewModel.ShutDownDisabledValue)
                        ? SummaryStrings.Disabled
                        : $"{this._viewModel.ShutDown.Value - VALUE_SHIFT} {SummaryStrings.DegreesCelcius}";
            }
            else
            {
                this.lblShutdown.Visible = false;
                this.lblShutdownValue.Visible = false;
                // Index 4 is the Shutdown row.
                tlpDriverTemperatureProtection.RowStyles[4].Height = 0.0f;
            }

            //DimLevel
            this.lblDimLevelValue.Text = $"{this._viewModel.DimLevel.Value} {SummaryStrings.Percent}";
        }
    }
}
