/*
 * Shows, read from a view model, whether the DTL lock feature is enabled. The constructor builds
 * the controls, titles the group box with the feature's short name, then fills in the value, or
 * hides the row when the view model has no enabled flag.
 */
using FeatureDtlLock;
using LordeMex;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal class DTLLockSummary : SummaryBase
    {
        #region Fields

        private readonly DtlLockViewModel _viewModel;

        #endregion

        #region Designer

        private ZentevikGroupBox grpDriverTemperatureProtection;

        private System.Windows.Forms.TableLayoutPanel tlpDriverTemperatureProtection;
        private ZentevikLabel lblEnabled;
        private ZentevikLabel lblEnabledValue;


        #endregion

        #region Constructor

        internal DTLLockSummary(DtlLockViewModel viewModel) : base(viewModel)
        {
            // Controls must exist before the title and values below are set on them.
            InitializeComponent();
            _viewModel = viewModel;

            grpDriverTemperatureProtection.Text = FeatureSet.DtlLock.ShortName;
            InitValues();
        }

        #endregion

        #region Protected Methods

        protected sealed override void InitValues()
        {
            if (_viewModel.HasEnabled)
            {
                lblEnabledValue.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            }
            else
            {
                lblEnabled.Visible = false;
                lblEnabledValue.Visible = false;
                // Hiding the labels alone would leave row 1's 20-pixel height as a blank gap.
                tlpDriverTemperatureProtection.RowStyles[1].Height = 0; //Set 0 height for a empty row
            }
            
        }

        #endregion

        #region private methods

        /// <summary>
        /// Row 0 is an 8-pixel spacer; row 1 holds the caption in a 90-pixel column and the value
        /// across the rest.
        /// </summary>
        private void InitializeComponent()
        {
            grpDriverTemperatureProtection = new LordeMex.ZentevikGroupBox();
            tlpDriverTemperatureProtection = new System.Windows.Forms.TableLayoutPanel();
            lblEnabled = new ZentevikLabel();
            lblEnabledValue = new ZentevikLabel();
            grpDriverTemperatureProtection.SuspendLayout();
            tlpDriverTemperatureProtection.SuspendLayout();
            SuspendLayout();
            // 
            // grpDriverTemperatureProtection
            // 
            grpDriverTemperatureProtection.Controls.Add(tlpDriverTemperatureProtection);
            grpDriverTemperatureProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            grpDriverTemperatureProtection.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            grpDriverTemperatureProtection.Location = new System.Drawing.Point(0, 0);
            grpDriverTemperatureProtection.Name = "grpDriverTemperatureProtection";
            grpDriverTemperatureProtection.Size = new System.Drawing.Size(150, 150);
            grpDriverTemperatureProtection.TabIndex = 4;
            grpDriverTemperatureProtection.TabStop = false;
            grpDriverTemperatureProtection.Text = "DTL";
            grpDriverTemperatureProtection.WidgetStatus = BorderStatus.Normal;
            // 
            // tlpDriverTemperatureProtection
            // 
            tlpDriverTemperatureProtection.ColumnCount = 2;
            tlpDriverTemperatureProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tlpDriverTemperatureProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpDriverTemperatureProtection.Controls.Add(lblEnabled, 0, 1);
            tlpDriverTemperatureProtection.Controls.Add(lblEnabledValue, 1, 1);
            tlpDriverTemperatureProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpDriverTemperatureProtection.Location = new System.Drawing.Point(3, 16);
            tlpDriverTemperatureProtection.Name = "tlpDriverTemperatureProtection";
            tlpDriverTemperatureProtection.RowCount = 3;
            tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpDriverTemperatureProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpDriverTemperatureProtection.Size = new System.Drawing.Size(144, 131);
            tlpDriverTemperatureProtection.TabIndex = 0;
            // 
            // lblEnabled
            // 
            lblEnabled.AutoSize = true;
            lblEnabled.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            lblEnabled.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblEnabled.Location = new System.Drawing.Point(3, 8);
            lblEnabled.Name = "lblEnabled";
            lblEnabled.Size = new System.Drawing.Size(84, 20);
            lblEnabled.TabIndex = 0;
            lblEnabled.Text = "Enabled:";
            lblEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            lblEnabledValue.AutoSize = true;
            lblEnabledValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblEnabledValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            lblEnabledValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblEnabledValue.Location = new System.Drawing.Point(93, 8);
            lblEnabledValue.Name = "lblEnabledValue";
            lblEnabledValue.Size = new System.Drawing.Size(48, 20);
            lblEnabledValue.TabIndex = 6;
            lblEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DriverTemperatureProtectionSummary
            // 
            Controls.Add(grpDriverTemperatureProtection);
            Name = "DriverTemperatureProtectionSummary";
            grpDriverTemperatureProtection.ResumeLayout(false);
            tlpDriverTemperatureProtection.ResumeLayout(false);
            tlpDriverTemperatureProtection.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
