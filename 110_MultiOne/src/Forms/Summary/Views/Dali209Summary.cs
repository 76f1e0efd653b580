/*
 * Shows a read-only summary of the Dali209 settings held by a view model. The constructor builds a
 * grid of caption and value labels, then fills the value labels from the view model. Every field
 * except the CCT step shows an empty cell when its value equals MASK. The layout must be built
 * before any label text is set, because the value labels are null until then.
 */
using System.Drawing;
using System.Windows.Forms;
using LordeMex;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal class Dali209Summary : SummaryBase
    {
        /// <summary>
        /// A field value equal to this (65535) is shown as an empty string rather than as a number.
        /// </summary>
        private const int MASK = 0xFFFF;
        private readonly FeatureDali209.Dali209ViewModel _viewModel;

        private ZentevikGroupBox grpDali209;
        private ZentevikLabel lblScene1Value;
        private ZentevikLabel lblScene0Value;
        private ZentevikLabel lblOperatingModeValue;
        private ZentevikLabel lblMaxLevelValue;
        private ZentevikLabel lblMinLevelValue;
        private ZentevikLabel lblSystemFailureLevelValue;
        private ZentevikLabel lblPowerOnLevelValue;
        private ZentevikLabel lblScene2Value;
        private ZentevikLabel lblScene3Value;
        private ZentevikLabel lblScene4Value;
        private ZentevikLabel lblScene5Value;
        private ZentevikLabel lblScene6Value;
        private ZentevikLabel lblScene7Value;
        private ZentevikLabel lblScene8Value;
        private ZentevikLabel lblScene9Value;
        private ZentevikLabel lblScene10Value;
        private ZentevikLabel lblScene11Value;
        private ZentevikLabel lblScene12Value;
        private ZentevikLabel lblScene13Value;
        private ZentevikLabel lblScene14Value;
        private ZentevikLabel lblScene15Value;

        #region Construction
        internal Dali209Summary(FeatureDali209.Dali209ViewModel viewModel)
            : base(viewModel)
        {
            // This must run before InitValues, which writes to the labels this call creates.
            InitializeComponent();
            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;
            // This replaces the fixed "Dali209" caption set during layout with the feature set's
            // short name.
            grpDali209.Text = FeatureSet.Dali209.ShortName;
            InitValues();
        }
        #endregion Construction

        /// <summary>
        /// Each masked field becomes empty text when it equals MASK and its decimal ToString
        /// otherwise; for example, 65535 gives "" and 4000 gives "4000".
        /// </summary>
        protected override sealed void InitValues()
        {
            lblPowerOnLevelValue.Text = _viewModel.PowerOnCCT.Value == MASK ? string.Empty : _viewModel.PowerOnCCT.Value.ToString();
            lblSystemFailureLevelValue.Text = _viewModel.SystemFailureCCT.Value == MASK ? string.Empty : _viewModel.SystemFailureCCT.Value.ToString();
            lblMinLevelValue.Text = _viewModel.CCTWarmest.Value == MASK ? string.Empty : _viewModel.CCTWarmest.Value.ToString();
            lblMaxLevelValue.Text = _viewModel.CCTCoolest.Value == MASK ? string.Empty : _viewModel.CCTCoolest.Value.ToString();
            // The CCT step is not compared with MASK, so a value of 65535 is printed as "65535".
            lblOperatingModeValue.Text = _viewModel.CCTStep.Value.ToString();

            lblScene0Value.Text = _viewModel.Scene0.Value == MASK ? string.Empty : _viewModel.Scene0.Value.ToString();
            lblScene1Value.Text = _viewModel.Scene1.Value == MASK ? string.Empty : _viewModel.Scene1.Value.ToString();
            lblScene2Value.Text = _viewModel.Scene2.Value == MASK ? string.Empty : _viewModel.Scene2.Value.ToString();
            lblScene3Value.Text = _viewModel.Scene3.Value == MASK ? string.Empty : _viewModel.Scene3.Value.ToString();
            lblScene4Value.Text = _viewModel.Scene4.Value == MASK ? string.Empty : _viewModel.Scene4.Value.ToString();
            lblScene5Value.Text = _viewModel.Scene5.Value == MASK ? string.Empty : _viewModel.Scene5.Value.ToString();
            lblScene6Value.Text = _viewModel.Scene6.Value == MASK ? string.Empty : _viewModel.Scene6.Value.ToString();
            lblScene7Value.Text = _viewModel.Scene7.Value == MASK ? string.Empty : _viewModel.Scene7.Value.ToString();
            lblScene8Value.Text = _viewModel.Scene8.Value == MASK ? string.Empty : _viewModel.Scene8.Value.ToString();
            lblScene9Value.Text = _viewModel.Scene9.Value == MASK ? string.Empty : _viewModel.Scene9.Value.ToString();
            lblScene10Value.Text = _viewModel.Scene10.Value == MASK ? string.Empty : _viewModel.Scene10.Value.ToString();
            lblScene11Value.Text = _viewModel.Scene11.Value == MASK ? string.Empty : _viewModel.Scene11.Value.ToString();
            lblScene12Value.Text = _viewModel.Scene12.Value == MASK ? string.Empty : _viewModel.Scene12.Value.ToString();
            lblScene13Value.Text = _viewModel.Scene13.Value == MASK ? string.Empty : _viewModel.Scene13.Value.ToString();
            lblScene14Value.Text = _viewModel.Scene14.Value == MASK ? string.Empty : _viewModel.Scene14.Value.ToString();
            lblScene15Value.Text = _viewModel.Scene15.Value == MASK ? string.Empty : _viewModel.Scene15.Value.ToString();

        }

        /// <summary>
        /// This gives every label the same Verdana 8 look and fill docking; the caller passes the
        /// name, the starting text, the location, the size and the tab index.
        /// </summary>
        private static void SetupLabel(ZentevikLabel label, string name, string text, Point location, Size size, int tabIndex)
        {
            label.AutoSize = true;
            label.BackColor = Color.FromArgb(255, 255, 255);
            label.Dock = DockStyle.Fill;
            label.Font = new Font("Verdana", 8f);
            label.ForeColor = Color.FromArgb(75, 75, 75);
            label.Location = location;
            label.Name = name;
            label.Size = size;
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// The table has 5 columns and 24 rows. Row 0 is an 8 px spacer, rows 1–5 hold the CCT
        /// fields, and row 6 is a 10 px gap. Rows 7–22 hold scenes 0–15, and row 23 takes the rest.
        /// The label sizes are fixed to match these row heights. Because each label fills its
        /// docked cell, the column and row given to Controls.Add decide its placement, not the
        /// Location passed to SetupLabel.
        /// </summary>
        private void InitializeComponent()
        {
            grpDali209 = new ZentevikGroupBox();
            lblScene15Value = new ZentevikLabel();
            lblScene14Value = new ZentevikLabel();
            lblScene13Value = new ZentevikLabel();
            lblScene12Value = new ZentevikLabel();
            lblScene11Value = new ZentevikLabel();
            lblScene10Value = new ZentevikLabel();
            lblScene9Value = new ZentevikLabel();
            lblScene8Value = new ZentevikLabel();
            lblScene7Value = new ZentevikLabel();
            lblScene6Value = new ZentevikLabel();
            lblScene5Value = new ZentevikLabel();
            lblScene4Value = new ZentevikLabel();
            lblScene3Value = new ZentevikLabel();
            lblScene2Value = new ZentevikLabel();
            lblPowerOnLevelValue = new ZentevikLabel();
            lblSystemFailureLevelValue = new ZentevikLabel();
            lblMinLevelValue = new ZentevikLabel();
            lblMaxLevelValue = new ZentevikLabel();
            lblOperatingModeValue = new ZentevikLabel();
            lblScene0Value = new ZentevikLabel();
            lblScene1Value = new ZentevikLabel();
            ZentevikLabel lblScene15 = new ZentevikLabel();
            ZentevikLabel lblScene14 = new ZentevikLabel();
            ZentevikLabel lblScene13 = new ZentevikLabel();
            ZentevikLabel lblScene12 = new ZentevikLabel();
            ZentevikLabel lblScene11 = new ZentevikLabel();
            ZentevikLabel lblScene10 = new ZentevikLabel();
            ZentevikLabel lblScene9 = new ZentevikLabel();
            ZentevikLabel lblScene8 = new ZentevikLabel();
            ZentevikLabel lblScene7 = new ZentevikLabel();
            ZentevikLabel lblScene6 = new ZentevikLabel();
            ZentevikLabel lblScene5 = new ZentevikLabel();
            ZentevikLabel lblScene4 = new ZentevikLabel();
            ZentevikLabel lblScene3 = new ZentevikLabel();
            ZentevikLabel lblScene2 = new ZentevikLabel();
            ZentevikLabel lblScene1 = new ZentevikLabel();
            ZentevikLabel lblScene0 = new ZentevikLabel();
            ZentevikLabel lblPowerOnLevel = new ZentevikLabel();
            ZentevikLabel lblSystemFailureLevel = new ZentevikLabel();
            ZentevikLabel lblMinLevel = new ZentevikLabel();
            ZentevikLabel lblMaxLevel = new ZentevikLabel();
            TableLayoutPanel tpl1 = new TableLayoutPanel();
            ZentevikLabel lblOperatingMode = new ZentevikLabel();
            grpDali209.SuspendLayout();
            tpl1.SuspendLayout();
            SuspendLayout();

            grpDali209.Controls.Add(tpl1);
            grpDali209.Dock = DockStyle.Fill;
            grpDali209.Font = new Font("Verdana", 8f, FontStyle.Bold);
            grpDali209.Location = new Point(0, 0);
            grpDali209.Name = "grpDali209";
            grpDali209.Size = new Size(433, 475);
            grpDali209.TabIndex = 0;
            grpDali209.TabStop = false;
            grpDali209.Text = "Dali209";
            grpDali209.WidgetStatus = BorderStatus.Normal;

            SetupLabel(lblScene15, "lblScene15", "Scene 15:", new Point(3, 428), new Size(126, 20), 44);
            SetupLabel(lblScene14, "lblScene14", "Scene 14:", new Point(3, 408), new Size(126, 20), 43);
            SetupLabel(lblScene13, "lblScene13", "Scene 13:", new Point(3, 388), new Size(126, 20), 42);
            SetupLabel(lblScene12, "lblScene12", "Scene 12:", new Point(3, 368), new Size(126, 20), 41);
            SetupLabel(lblScene11, "lblScene11", "Scene 11:", new Point(3, 348), new Size(126, 20), 40);
            SetupLabel(lblScene10, "lblScene10", "Scene 10:", new Point(3, 328), new Size(126, 20), 39);
            SetupLabel(lblScene9, "lblScene9", "Scene 9:", new Point(3, 308), new Size(126, 20), 38);
            SetupLabel(lblScene8, "lblScene8", "Scene 8:", new Point(3, 288), new Size(126, 20), 37);
            SetupLabel(lblScene15Value, "lblScene15Value", "placeholder", new Point(135, 428), new Size(87, 20), 86);
            SetupLabel(lblScene14Value, "lblScene14Value", "placeholder", new Point(135, 408), new Size(87, 20), 85);
            SetupLabel(lblScene13Value, "lblScene13Value", "placeholder", new Point(135, 388), new Size(87, 20), 84);
            SetupLabel(lblScene12Value, "lblScene12Value", "placeholder", new Point(135, 368), new Size(87, 20), 83);
            SetupLabel(lblScene11Value, "lblScene11Value", "placeholder", new Point(135, 348), new Size(87, 20), 82);
            SetupLabel(lblScene10Value, "lblScene10Value", "placeholder", new Point(135, 328), new Size(87, 20), 81);
            SetupLabel(lblScene9Value, "lblScene9Value", "placeholder", new Point(135, 308), new Size(87, 20), 80);
            SetupLabel(lblScene8Value, "lblScene8Value", "placeholder", new Point(135, 288), new Size(87, 20), 79);
            SetupLabel(lblScene7Value, "lblScene7Value", "placeholder", new Point(135, 268), new Size(87, 20), 57);
            SetupLabel(lblScene6Value, "lblScene6Value", "placeholder", new Point(135, 248), new Size(87, 20), 56);
            SetupLabel(lblScene5Value, "lblScene5Value", "placeholder", new Point(135, 228), new Size(87, 20), 55);
            SetupLabel(lblScene7, "lblScene7", "Scene 7:", new Point(3, 268), new Size(126, 20), 54);
            SetupLabel(lblScene6, "lblScene6", "Scene 6:", new Point(3, 248), new Size(126, 20), 53);
            SetupLabel(lblScene5, "lblScene5", "Scene 5:", new Point(3, 228), new Size(126, 20), 52);
            SetupLabel(lblScene4, "lblScene4", "Scene 4:", new Point(3, 208), new Size(126, 20), 51);
            SetupLabel(lblScene3, "lblScene3", "Scene 3:", new Point(3, 188), new Size(126, 20), 50);
            SetupLabel(lblScene2, "lblScene2", "Scene 2:", new Point(3, 168), new Size(126, 20), 49);
            SetupLabel(lblScene1, "lblScene1", "Scene 1:", new Point(3, 148), new Size(126, 20), 48);
            SetupLabel(lblScene0, "lblScene0", "Scene 0:", new Point(3, 128), new Size(126, 20), 47);
            SetupLabel(lblScene4Value, "lblScene4Value", "placeholder", new Point(135, 208), new Size(87, 20), 35);
            SetupLabel(lblScene3Value, "lblScene3Value", "placeholder", new Point(135, 188), new Size(87, 20), 34);
            SetupLabel(lblScene2Value, "lblScene2Value", "placeholder", new Point(135, 168), new Size(87, 20), 33);
            SetupLabel(lblPowerOnLevel, "lblPowerOnLevel", "Power on CCT:", new Point(3, 8), new Size(126, 20), 0);
            SetupLabel(lblPowerOnLevelValue, "lblPowerOnLevelValue", "placeholder", new Point(135, 8), new Size(87, 20), 5);
            SetupLabel(lblSystemFailureLevel, "lblSystemFailureLevel", "System failure CCT:", new Point(3, 28), new Size(126, 20), 8);
            SetupLabel(lblSystemFailureLevelValue, "lblSystemFailureLevelValue", "placeholder", new Point(135, 28), new Size(87, 20), 9);
            SetupLabel(lblMinLevel, "lblMinLevel", "CCT Warmest:", new Point(3, 48), new Size(126, 30), 12);
            SetupLabel(lblMinLevelValue, "lblMinLevelValue", "placeholder", new Point(135, 48), new Size(87, 30), 13);
            SetupLabel(lblMaxLevel, "lblMaxLevel", "CCT Coolest:", new Point(3, 78), new Size(126, 20), 16);
            SetupLabel(lblMaxLevelValue, "lblMaxLevelValue", "placeholder", new Point(135, 78), new Size(87, 20), 17);
            SetupLabel(lblOperatingModeValue, "lblOperatingModeValue", "placeholder", new Point(322, 78), new Size(102, 20), 19);
            SetupLabel(lblScene0Value, "lblScene0Value", "placeholder", new Point(135, 128), new Size(87, 20), 25);
            SetupLabel(lblScene1Value, "lblScene1Value", "placeholder", new Point(135, 148), new Size(87, 20), 29);

            tpl1.ColumnCount = 5;
            tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
            tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93f));
            tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 94f));
            tpl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 108f));
            tpl1.ColumnStyles.Add(new ColumnStyle());
            tpl1.Controls.Add(lblScene1Value, 1, 8);
            tpl1.Controls.Add(lblScene0Value, 1, 7);
            tpl1.Controls.Add(lblOperatingModeValue, 1, 5);
            tpl1.Controls.Add(lblMaxLevelValue, 1, 4);
            tpl1.Controls.Add(lblMaxLevel, 0, 4);
            tpl1.Controls.Add(lblMinLevelValue, 1, 3);
            tpl1.Controls.Add(lblMinLevel, 0, 3);
            tpl1.Controls.Add(lblSystemFailureLevelValue, 1, 2);
            tpl1.Controls.Add(lblSystemFailureLevel, 0, 2);
            tpl1.Controls.Add(lblPowerOnLevelValue, 1, 1);
            tpl1.Controls.Add(lblPowerOnLevel, 0, 1);
            tpl1.Controls.Add(lblScene2Value, 1, 9);
            tpl1.Controls.Add(lblScene3Value, 1, 10);
            tpl1.Controls.Add(lblScene4Value, 1, 11);
            tpl1.Controls.Add(lblOperatingMode, 0, 5);
            tpl1.Controls.Add(lblScene0, 0, 7);
            tpl1.Controls.Add(lblScene1, 0, 8);
            tpl1.Controls.Add(lblScene2, 0, 9);
            tpl1.Controls.Add(lblScene3, 0, 10);
            tpl1.Controls.Add(lblScene4, 0, 11);
            tpl1.Controls.Add(lblScene5, 0, 12);
            tpl1.Controls.Add(lblScene6, 0, 13);
            tpl1.Controls.Add(lblScene7, 0, 14);
            tpl1.Controls.Add(lblScene5Value, 1, 12);
            tpl1.Controls.Add(lblScene6Value, 1, 13);
            tpl1.Controls.Add(lblScene7Value, 1, 14);
            tpl1.Controls.Add(lblScene8Value, 1, 15);
            tpl1.Controls.Add(lblScene9Value, 1, 16);
            tpl1.Controls.Add(lblScene10Value, 1, 17);
            tpl1.Controls.Add(lblScene11Value, 1, 18);
            tpl1.Controls.Add(lblScene12Value, 1, 19);
            tpl1.Controls.Add(lblScene13Value, 1, 20);
            tpl1.Controls.Add(lblScene14Value, 1, 21);
            tpl1.Controls.Add(lblScene15Value, 1, 22);
            tpl1.Controls.Add(lblScene8, 0, 15);
            tpl1.Controls.Add(lblScene9, 0, 16);
            tpl1.Controls.Add(lblScene10, 0, 17);
            tpl1.Controls.Add(lblScene11, 0, 18);
            tpl1.Controls.Add(lblScene12, 0, 19);
            tpl1.Controls.Add(lblScene13, 0, 20);
            tpl1.Controls.Add(lblScene14, 0, 21);
            tpl1.Controls.Add(lblScene15, 0, 22);
            tpl1.Dock = DockStyle.Fill;
            tpl1.Location = new Point(3, 16);
            tpl1.Name = "tpl1";
            tpl1.RowCount = 24;
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            for (int row = 0; row < 16; row++)
            {
                tpl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            }
            tpl1.RowStyles.Add(new RowStyle());
            tpl1.Size = new Size(427, 456);
            tpl1.TabIndex = 0;

            SetupLabel(lblOperatingMode, "lblOperatingMode", "CCT Step:", new Point(228, 78), new Size(88, 20), 45);

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpDali209);
            Name = "Dali209Summary";
            Size = new Size(433, 475);
            grpDali209.ResumeLayout(false);
            tpl1.ResumeLayout(false);
            tpl1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
