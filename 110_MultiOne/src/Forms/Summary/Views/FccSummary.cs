/*
 * Shows a read-only FCC test summary from an FccViewModel: enabled state, test id, ZigBee channel,
 * transmit power and light level, with one label/value row each. The constructor builds the
 * controls, stores the view model, takes the id-to-name table from FccViewModelDefaults and titles
 * the group with the view model's readable name, then fills the value labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FeatureFcc;

using FeatureGenerics;
using FeatureGenerics.ViewModel;


using LordeMex;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace MultiOne.Forms.Summary.Views
{
    internal class FccSummary : SummaryBase
    {
        private readonly Dictionary<int, string> _fccTestIds;
        private readonly FccViewModel _viewModel;

        private ZentevikGroupBox grpFcc;
        private TableLayoutPanel tblFcc;
        private ZentevikLabel lblEnabled;
        private ZentevikLabel lblTestId;
        private ZentevikLabel lblZigBeeChannel;
        private ZentevikLabel lblTxPower;
        private ZentevikLabel lblLightLevel;
        private ZentevikLabel lblEnabledValue;
        private ZentevikLabel lblTestIdValue;
        private ZentevikLabel lblZigBeeChannelValue;
        private ZentevikLabel lblTxPowerValue;
        private ZentevikLabel lblLightLevelValue;

        public FccSummary(FccViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;

            _fccTestIds = FccViewModelDefaults
                .FccTestIds;

            grpFcc.Text = _viewModel.ReadableName;

            // Comes last because InitValues reads both _viewModel and _fccTestIds.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            // Enabled uses the localized yes/no strings, and the numeric values are formatted with
            // the current culture.
            lblEnabledValue.Text = _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No;
            lblTestIdValue.Text = ConvertTestIdToString(_viewModel.TestId.Value);
            lblZigBeeChannelValue.Text = _viewModel.ZigBeeChannel.Value.ToString(CultureInfo.CurrentCulture);
            lblTxPowerValue.Text = _viewModel.TxPower.Value.ToString(CultureInfo.CurrentCulture);
            lblLightLevelValue.Text = _viewModel.LightLevel.Value.ToString(CultureInfo.CurrentCulture);
        }

        private string ConvertTestIdToString(int testId)
        {
            // An id that is not in the table is formatted into FccUnknownTestId with the current
            // culture instead of throwing, so a missing id 7 gives that message with "7"; a known
            // id returns its stored name.
            if (!_fccTestIds.Keys.Contains(testId))
            {
                return string.Format(SummaryStrings.FccUnknownTestId, testId.ToString(CultureInfo.CurrentCulture));
            }

            return _fccTestIds[testId];
        }

        private void InitializeComponent()
        {
            this.grpFcc = new LordeMex.ZentevikGroupBox();
            this.tblFcc = new System.Windows.Forms.TableLayoutPanel();
            this.lblEnabled = new LordeMex.ZentevikLabel();
            this.lblTestId = new LordeMex.ZentevikLabel();
            this.lblZigBeeChannel = new LordeMex.ZentevikLabel();
            this.lblTxPower = new LordeMex.ZentevikLabel();
            this.lblLightLevel = new LordeMex.ZentevikLabel();
            this.lblEnabledValue = new LordeMex.ZentevikLabel();
            this.lblTestIdValue = new LordeMex.ZentevikLabel();
            this.lblZigBeeChannelValue = new LordeMex.ZentevikLabel();
            this.lblTxPowerValue = new LordeMex.ZentevikLabel();
            this.lblLightLevelValue = new LordeMex.ZentevikLabel();
            this.grpFcc.SuspendLayout();
            this.tblFcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFcc
            // 
            this.grpFcc.Controls.Add(this.tblFcc);
            this.grpFcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFcc.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpFcc.Location = new System.Drawing.Point(0, 0);
            this.grpFcc.Name = "grpFcc";
            this.grpFcc.Size = new System.Drawing.Size(500, 132);
            this.grpFcc.TabIndex = 0;
            this.grpFcc.TabStop = false;
            this.grpFcc.Text = "FCC";
            this.grpFcc.WidgetStatus = LordeMex.BorderStatus.Active;
            // 
            // tblFcc
            // 
            this.tblFcc.AutoSize = true;
            this.tblFcc.ColumnCount = 2;
            this.tblFcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tblFcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblFcc.Controls.Add(this.lblEnabled, 0, 1);
            this.tblFcc.Controls.Add(this.lblTestId, 0, 2);
            this.tblFcc.Controls.Add(this.lblZigBeeChannel, 0, 3);
            this.tblFcc.Controls.Add(this.lblTxPower, 0, 4);
            this.tblFcc.Controls.Add(this.lblLightLevel, 0, 5);
            this.tblFcc.Controls.Add(this.lblEnabledValue, 1, 1);
            this.tblFcc.Controls.Add(this.lblTestIdValue, 1, 2);
            this.tblFcc.Controls.Add(this.lblZigBeeChannelValue, 1, 3);
            this.tblFcc.Controls.Add(this.lblTxPowerValue, 1, 4);
            this.tblFcc.Controls.Add(this.lblLightLevelValue, 1, 5);
            this.tblFcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblFcc.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tblFcc.Location = new System.Drawing.Point(3, 16);
            this.tblFcc.Name = "tblFcc";
            this.tblFcc.RowCount = 7;
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblFcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblFcc.Size = new System.Drawing.Size(494, 113);
            this.tblFcc.TabIndex = 0;
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnabled.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnabled.Location = new System.Drawing.Point(3, 8);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(169, 20);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled:";
            this.lblEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTestId
            // 
            this.lblTestId.AutoSize = true;
            this.lblTestId.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTestId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestId.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTestId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTestId.Location = new System.Drawing.Point(3, 28);
            this.lblTestId.MinimumSize = new System.Drawing.Size(0, 20);
            this.lblTestId.Name = "lblTestId";
            this.lblTestId.Size = new System.Drawing.Size(169, 20);
            this.lblTestId.TabIndex = 1;
            this.lblTestId.Text = "Test id:";
            this.lblTestId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZigBeeChannel
            // 
            this.lblZigBeeChannel.AutoSize = true;
            this.lblZigBeeChannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblZigBeeChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZigBeeChannel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZigBeeChannel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblZigBeeChannel.Location = new System.Drawing.Point(3, 48);
            this.lblZigBeeChannel.Name = "lblZigBeeChannel";
            this.lblZigBeeChannel.Size = new System.Drawing.Size(169, 20);
            this.lblZigBeeChannel.TabIndex = 2;
            this.lblZigBeeChannel.Text = "ZigBee channel:";
            this.lblZigBeeChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTxPower
            // 
            this.lblTxPower.AutoSize = true;
            this.lblTxPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTxPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTxPower.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTxPower.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTxPower.Location = new System.Drawing.Point(3, 68);
            this.lblTxPower.Name = "lblTxPower";
            this.lblTxPower.Size = new System.Drawing.Size(169, 20);
            this.lblTxPower.TabIndex = 3;
            this.lblTxPower.Text = "Attenuation:";
            this.lblTxPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLightLevel
            // 
            this.lblLightLevel.AutoSize = true;
            this.lblLightLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLightLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLightLevel.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLightLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLightLevel.Location = new System.Drawing.Point(3, 88);
            this.lblLightLevel.Name = "lblLightLevel";
            this.lblLightLevel.Size = new System.Drawing.Size(169, 20);
            this.lblLightLevel.TabIndex = 4;
            this.lblLightLevel.Text = "Light level:";
            this.lblLightLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            this.lblEnabledValue.AutoSize = true;
            this.lblEnabledValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblEnabledValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnabledValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblEnabledValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblEnabledValue.Location = new System.Drawing.Point(178, 8);
            this.lblEnabledValue.Name = "lblEnabledValue";
            this.lblEnabledValue.Size = new System.Drawing.Size(313, 20);
            this.lblEnabledValue.TabIndex = 5;
            this.lblEnabledValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTestIdValue
            // 
            this.lblTestIdValue.AutoSize = true;
            this.lblTestIdValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTestIdValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestIdValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTestIdValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTestIdValue.Location = new System.Drawing.Point(178, 28);
            this.lblTestIdValue.Name = "lblTestIdValue";
            this.lblTestIdValue.Size = new System.Drawing.Size(313, 20);
            this.lblTestIdValue.TabIndex = 6;
            this.lblTestIdValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZigBeeChannelValue
            // 
            this.lblZigBeeChannelValue.AutoSize = true;
            this.lblZigBeeChannelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblZigBeeChannelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZigBeeChannelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblZigBeeChannelValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblZigBeeChannelValue.Location = new System.Drawing.Point(178, 48);
            this.lblZigBeeChannelValue.Name = "lblZigBeeChannelValue";
            this.lblZigBeeChannelValue.Size = new System.Drawing.Size(313, 20);
            this.lblZigBeeChannelValue.TabIndex = 7;
            this.lblZigBeeChannelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTxPowerValue
            // 
            this.lblTxPowerValue.AutoSize = true;
            this.lblTxPowerValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblTxPowerValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTxPowerValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblTxPowerValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTxPowerValue.Location = new System.Drawing.Point(178, 68);
            this.lblTxPowerValue.Name = "lblTxPowerValue";
            this.lblTxPowerValue.Size = new System.Drawing.Size(313, 20);
            this.lblTxPowerValue.TabIndex = 8;
            this.lblTxPowerValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLightLevelValue
            // 
            this.lblLightLevelValue.AutoSize = true;
            this.lblLightLevelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLightLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLightLevelValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLightLevelValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLightLevelValue.Location = new System.Drawing.Point(178, 88);
            this.lblLightLevelValue.Name = "lblLightLevelValue";
            this.lblLightLevelValue.Size = new System.Drawing.Size(313, 20);
            this.lblLightLevelValue.TabIndex = 9;
            this.lblLightLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FccSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpFcc);
            this.Name = "FccSummary";
            this.Size = new System.Drawing.Size(500, 132);
            this.grpFcc.ResumeLayout(false);
            this.grpFcc.PerformLayout();
            this.tblFcc.ResumeLayout(false);
            this.tblFcc.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
