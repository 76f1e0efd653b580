/*
 * Shows the dimming-interface choice held by an InterfaceSelectionViewModel as a summary row: the
 * interface's display name, the dimming curve for DALI, and a registered feature summary control
 * for other interfaces. The constructor builds the controls and calls InitValues once.
 * AddInterfaceSummary registers summary controls and calls InitValues again, so the view is
 * rebuilt from the view model each time. InitValues looks up the display name and extra height
 * through GetDisplayableInterfaceName, then InitSelectedInterfaceView chooses what to show and
 * sets the control's height.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FeatureInterfaceSelection;
using LordeMex;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal class InterfaceSelectionSummary : SummaryBase
    {
#region fields
        /// <summary>
        /// Base height in pixels for the group box header and the fixed label rows; each
        /// interface's extra height is added on top of it.
        /// </summary>
        private const int MINIMUM_HEIGHT = 75;

        /// <summary>
        /// Interface ids as read from the view model's SelectedInterface value; they key both
        /// _interfaceSummaries and the switch in GetDisplayableInterfaceName.
        /// </summary>
        private const int DALI_INTERFACE_ID = 0;
        private const int ONE_TEN_VOLT_INTERFACE_ID = 1;
        private const int DYNADIM_INTERFACE_ID = 2;
        private const int NO_DIMMING_INTERFACE_ID = 3;
        private const int EXTERNAL_CONTROL_AMP_DIM_INTERFACE_ID = 4;
        private const int LINE_SWITCH_INTERFACE_ID = 5;

        private readonly InterfaceSelectionViewModel _viewModel;
        /// <summary>
        /// Feature summary controls keyed by interface id, filled only through AddInterfaceSummary.
        /// </summary>
        private readonly Dictionary<int, UserControl> _interfaceSummaries = new Dictionary<int, UserControl>();

        private ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ZentevikLabel label1;
        private ZentevikLabel interfaceLabel;
        private ZentevikLabel dimCurveDescriptionLabel;
        private ZentevikLabel dimCurveLabel;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel interfacePanel;
#endregion

#region construction
        internal InterfaceSelectionSummary(InterfaceSelectionViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;

            CreateControl();
            InitValues();
        }
#endregion

        /// <summary>
        /// Only the amp-dim, Dynadim and 1-10V feature ids are stored; any other name stores
        /// nothing but still refreshes the view. Dictionary.Add throws if the same interface id is
        /// registered twice.
        /// </summary>
        public void AddInterfaceSummary(string featureName, UserControl summary)
        {
            if (featureName == FeatureSet.AmpDimLed.FeatureId)
            {
                _interfaceSummaries.Add(EXTERNAL_CONTROL_AMP_DIM_INTERFACE_ID, summary);
            }
            else if (featureName == FeatureSet.DynadimLed.FeatureId)
            {
                _interfaceSummaries.Add(DYNADIM_INTERFACE_ID, summary);
            }
            else if (featureName == FeatureSet.MinDimLevelOneToTenVolt.FeatureId)
            {
                _interfaceSummaries.Add(ONE_TEN_VOLT_INTERFACE_ID, summary);
            }

            InitValues();
        }

#region overrides
        protected sealed override void InitValues()
        {
            var selectedInterfaceId = _viewModel.SelectedInterface.Value;
            // A curve value of 0 shows as Logarithmic, any other value as Linear.
            var dimmingCurveText = _viewModel.SelectedDimmingCurve.Value == 0 ? "Logarithmic" : "Linear";
            var interfaceInfo = GetDisplayableInterfaceName(_viewModel.SelectedInterface.Value);

            interfaceLabel.Text = interfaceInfo.Key;
            dimCurveLabel.Text = dimmingCurveText;
            InitSelectedInterfaceView(selectedInterfaceId, interfaceInfo.Value);
        }

#endregion

#region private methods
        /// <summary>
        /// Clears the panel and hides the curve row first so nothing from an earlier selection
        /// remains. Example: Dynadim (2) with a registered summary gives 75 + 300 = 375 pixels;
        /// DALI gives 75 + 0 = 75 with the curve row shown; no dimming (3) gives 75.
        /// </summary>
        private void InitSelectedInterfaceView(int interfaceId, int height)
        {
            interfacePanel.Controls.Clear();
            dimCurveDescriptionLabel.Visible = false;
            dimCurveLabel.Visible = false;

            if (_interfaceSummaries.ContainsKey(interfaceId))
            {
                var summary = _interfaceSummaries[interfaceId];
                interfacePanel.Controls.Add(summary);
                summary.Dock = DockStyle.Fill;
                Height = MINIMUM_HEIGHT + height;
            }
            else if (interfaceId == DALI_INTERFACE_ID)
            {
                dimCurveDescriptionLabel.Visible = true;
                dimCurveLabel.Visible = true;
                Height = MINIMUM_HEIGHT + height;
            }
            else
            {
                Height = MINIMUM_HEIGHT;
            }
        }

        /// <summary>
        /// Key is the label text; Value is the extra height in pixels added to MINIMUM_HEIGHT. Ids
        /// outside 0 to 5 show "Unknown" with no extra height.
        /// </summary>
        private KeyValuePair<string, int> GetDisplayableInterfaceName(int interfaceId)
        {
            switch (interfaceId)
            {
                case DALI_INTERFACE_ID:
                    return new KeyValuePair<string, int>("DALI", 0);
                case ONE_TEN_VOLT_INTERFACE_ID:
                    return new KeyValuePair<string, int>(FeatureSet.MinDimLevelOneToTenVolt.LongName, 55);
                case DYNADIM_INTERFACE_ID:
                    return new KeyValuePair<string, int>(FeatureSet.DynadimLed.LongName, 300);
                case NO_DIMMING_INTERFACE_ID:
                    return new KeyValuePair<string, int>("No dimming", 0);
                case EXTERNAL_CONTROL_AMP_DIM_INTERFACE_ID:
                    return new KeyValuePair<string, int>(FeatureSet.AmpDimLed.LongName, 300);
                case LINE_SWITCH_INTERFACE_ID:
                    return new KeyValuePair<string, int>(FeatureSet.LineSwitch.LongName, 10);
                default:
                    return new KeyValuePair<string, int>("Unknown", 0);
            }
        }

        /// <summary>
        /// Nests tableLayoutPanel3, the group box, tableLayoutPanel1 and tableLayoutPanel2; the
        /// last has an 8-pixel spacer, the interface row, the curve row and a fill row where
        /// interfacePanel spans both columns.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            interfacePanel = new Panel();
            label1 = new ZentevikLabel();
            interfaceLabel = new ZentevikLabel();
            dimCurveDescriptionLabel = new ZentevikLabel();
            dimCurveLabel = new ZentevikLabel();
            tableLayoutPanel3 = new TableLayoutPanel();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();

            // groupBox1
            groupBox1.AutoSize = true;
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Verdana", 8F, FontStyle.Bold);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Margin = new Padding(0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(647, 334);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Dimming Interface";
            groupBox1.WidgetStatus = BorderStatus.Normal;

            // tableLayoutPanel1
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 644F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(641, 315);
            tableLayoutPanel1.TabIndex = 0;

            // tableLayoutPanel2
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(interfacePanel, 0, 3);
            tableLayoutPanel2.Controls.Add(label1, 0, 1);
            tableLayoutPanel2.Controls.Add(interfaceLabel, 1, 1);
            tableLayoutPanel2.Controls.Add(dimCurveDescriptionLabel, 0, 2);
            tableLayoutPanel2.Controls.Add(dimCurveLabel, 1, 2);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(638, 309);
            tableLayoutPanel2.TabIndex = 0;

            // interfacePanel
            tableLayoutPanel2.SetColumnSpan(interfacePanel, 2);
            interfacePanel.Dock = DockStyle.Fill;
            interfacePanel.Location = new Point(0, 48);
            interfacePanel.Margin = new Padding(0);
            interfacePanel.Name = "interfacePanel";
            interfacePanel.Size = new Size(638, 261);
            interfacePanel.TabIndex = 4;

            // label1
            label1.BackColor = Color.FromArgb(255, 255, 255);
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Verdana", 8F);
            label1.ForeColor = Color.FromArgb(75, 75, 75);
            label1.Location = new Point(3, 8);
            label1.Name = "label1";
            label1.Size = new Size(119, 20);
            label1.TabIndex = 0;
            label1.Text = "Selected interface:";
            label1.TextAlign = ContentAlignment.MiddleLeft;

            // interfaceLabel
            interfaceLabel.BackColor = Color.FromArgb(255, 255, 255);
            interfaceLabel.Dock = DockStyle.Fill;
            interfaceLabel.Font = new Font("Verdana", 8F);
            interfaceLabel.ForeColor = Color.FromArgb(75, 75, 75);
            interfaceLabel.Location = new Point(128, 8);
            interfaceLabel.Name = "interfaceLabel";
            interfaceLabel.Size = new Size(507, 20);
            interfaceLabel.TabIndex = 1;
            interfaceLabel.Text = "None";
            interfaceLabel.TextAlign = ContentAlignment.MiddleLeft;

            // dimCurveDescriptionLabel
            dimCurveDescriptionLabel.BackColor = Color.FromArgb(255, 255, 255);
            dimCurveDescriptionLabel.Dock = DockStyle.Fill;
            dimCurveDescriptionLabel.Font = new Font("Verdana", 8F);
            dimCurveDescriptionLabel.ForeColor = Color.FromArgb(75, 75, 75);
            dimCurveDescriptionLabel.Location = new Point(3, 28);
            dimCurveDescriptionLabel.Name = "dimCurveDescriptionLabel";
            dimCurveDescriptionLabel.Size = new Size(119, 20);
            dimCurveDescriptionLabel.TabIndex = 2;
            dimCurveDescriptionLabel.Text = "Dimming curve:";
            dimCurveDescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;

            // dimCurveLabel
            dimCurveLabel.BackColor = Color.FromArgb(255, 255, 255);
            dimCurveLabel.Dock = DockStyle.Fill;
            dimCurveLabel.Font = new Font("Verdana", 8F);
            dimCurveLabel.ForeColor = Color.FromArgb(75, 75, 75);
            dimCurveLabel.Location = new Point(128, 28);
            dimCurveLabel.Name = "dimCurveLabel";
            dimCurveLabel.Size = new Size(507, 20);
            dimCurveLabel.TabIndex = 3;
            dimCurveLabel.Text = "Logarithmic";
            dimCurveLabel.TextAlign = ContentAlignment.MiddleLeft;

            // tableLayoutPanel3
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(0, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new Size(647, 334);
            tableLayoutPanel3.TabIndex = 1;

            // InterfaceSelectionSummary
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel3);
            Name = "InterfaceSelectionSummary";
            Size = new Size(647, 334);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }

#endregion
    }
}
