/*
 * Shows a read-only summary of a driver's DMX address, group size, group address and, when
 * present, its DMX personality. The constructor builds the label grid, keeps the view model,
 * switches to row layout, titles the box with the view model's readable name and then fills the
 * values. InitValues also shrinks the control when the personality row is hidden. SetupLabel gives
 * all eight labels the same styling.
 */
using FeatureDriverAddressing;
using FeatureGenerics.ViewModel;
using LordeMex;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MultiOne.Forms.Summary.Views
{
    internal class DriverAddressingSummary : SummaryBase
    {
        /// <summary>
        /// Control height when the personality row is shown.
        /// </summary>
        private const int TOTAL_HEIGHT = 111;
        /// <summary>
        /// Subtracted when there is no personality: 111 - 24 gives a height of 87.
        /// </summary>
        private const int PERSONALITY_HEIGHT = 24;
        private readonly DriverAddressingViewModel _viewModel;

        private ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblDmxAddressLabel;
        private ZentevikLabel lblDmxAddressValue;
        private ZentevikLabel lblGroupSizeValue;
        private ZentevikLabel lblGroupSizeLabel;
        private ZentevikLabel lblGroupAddressLabel;
        private ZentevikLabel lblGroupAddressValue;
        private ZentevikLabel lblPersonalityValue;
        private ZentevikLabel lblPersonality;

        internal DriverAddressingSummary(DriverAddressingViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;
            // Replaces the designer's fixed "Driver addressing" title.
            groupBox1.Text = _viewModel.ReadableName;

            // Runs last, after _viewModel and the title are set, because it reads the view model
            // and sets Height.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            // Uses the invariant culture so the numbers look the same whatever the user's locale
            // is. These texts replace designer placeholders such as "512" and "8".
            lblDmxAddressValue.Text = _viewModel.DmxAddress.Value.ToString(CultureInfo.InvariantCulture);
            lblGroupSizeValue.Text = _viewModel.GroupSize.Value.ToString(CultureInfo.InvariantCulture);
            lblGroupAddressValue.Text = _viewModel.GroupAddress.Value.ToString(CultureInfo.InvariantCulture);

            // The caption and its value are hidden or shown together, so a row is never half
            // visible.
            lblPersonality.Visible = _viewModel.HasPersonality;
            lblPersonalityValue.Visible = _viewModel.HasPersonality;

            if (_viewModel.HasPersonality)
            {
                // The personality value is set only when it exists and is inserted into a
                // localized format string.
                lblPersonalityValue.Text = string.Format(MultiOne.Features.View.ViewStrings.DriverAddressingPersonality, _viewModel.Personality.Value);
                Height = TOTAL_HEIGHT;
            }
            else
            {
                Height = TOTAL_HEIGHT - PERSONALITY_HEIGHT;
            }
        }

        /// <summary>
        /// Applies the shared font, colours, margin and alignment to a label. Only the name,
        /// position, size, tab order and starting text differ between the labels.
        /// </summary>
        private static void SetupLabel(ZentevikLabel label, string name, Point location, Size size, int tabIndex, string text)
        {
            label.AutoSize = true;
            label.BackColor = Color.FromArgb(255, 255, 255);
            label.Font = new Font("Verdana", 8f);
            label.ForeColor = Color.FromArgb(75, 75, 75);
            label.Location = location;
            label.Margin = new Padding(8, 0, 8, 0);
            label.Name = name;
            label.Size = size;
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
        }

        private void InitializeComponent()
        {
            groupBox1 = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblPersonalityValue = new ZentevikLabel();
            lblPersonality = new ZentevikLabel();
            lblDmxAddressLabel = new ZentevikLabel();
            lblDmxAddressValue = new ZentevikLabel();
            lblGroupSizeValue = new ZentevikLabel();
            lblGroupSizeLabel = new ZentevikLabel();
            lblGroupAddressLabel = new ZentevikLabel();
            lblGroupAddressValue = new ZentevikLabel();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // groupBox1
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Verdana", 8f, FontStyle.Bold);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Margin = new Padding(8, 7, 8, 7);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(8, 7, 8, 7);
            groupBox1.Size = new Size(539, 264);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Driver addressing";
            groupBox1.WidgetStatus = BorderStatus.Normal;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Controls.Add(lblPersonalityValue, 1, 4);
            tableLayoutPanel1.Controls.Add(lblPersonality, 0, 4);
            tableLayoutPanel1.Controls.Add(lblDmxAddressLabel, 0, 1);
            tableLayoutPanel1.Controls.Add(lblDmxAddressValue, 1, 1);
            tableLayoutPanel1.Controls.Add(lblGroupSizeValue, 1, 2);
            tableLayoutPanel1.Controls.Add(lblGroupSizeLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(lblGroupAddressLabel, 0, 3);
            tableLayoutPanel1.Controls.Add(lblGroupAddressValue, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(8, 40);
            tableLayoutPanel1.Margin = new Padding(8, 7, 8, 7);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 19f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Size = new Size(523, 217);
            tableLayoutPanel1.TabIndex = 0;

            SetupLabel(lblPersonalityValue, "lblPersonalityValue", new Point(308, 163), new Size(170, 32), 7, "placeholder");
            SetupLabel(lblPersonality, "lblPersonality", new Point(8, 163), new Size(247, 32), 6, "DMX Personality:");
            SetupLabel(lblDmxAddressLabel, "lblDmxAddressLabel", new Point(8, 19), new Size(206, 32), 0, "Dmx address:");
            SetupLabel(lblDmxAddressValue, "lblDmxAddressValue", new Point(308, 19), new Size(66, 32), 1, "512");
            SetupLabel(lblGroupSizeValue, "lblGroupSizeValue", new Point(308, 67), new Size(32, 32), 2, "8");
            SetupLabel(lblGroupSizeLabel, "lblGroupSizeLabel", new Point(8, 67), new Size(171, 32), 3, "Group size:");
            SetupLabel(lblGroupAddressLabel, "lblGroupAddressLabel", new Point(8, 115), new Size(226, 32), 4, "Group address:");
            SetupLabel(lblGroupAddressValue, "lblGroupAddressValue", new Point(308, 115), new Size(32, 32), 5, "8");

            // DriverAddressingSummary
            AutoScaleDimensions = new SizeF(16f, 31f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Margin = new Padding(8, 7, 8, 7);
            Name = "DriverAddressingSummary";
            Size = new Size(539, 264);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
