/*
 * A WinForms summary panel that shows a coded-mains view model's settings as read-only text laid
 * out in a table. The constructor first builds the controls, then collapses optional rows, then
 * writes every value label, so both init steps depend on InitializeComponent having run first.
 * Rows are hidden by hiding their labels and setting the row height to 0, not by removing
 * controls.
 */
using System.Drawing;
using System.Windows.Forms;
using FeatureCodedMains;
using LordeMex;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal class CodedMainsSummary : SummaryBase
    {
        /// <summary>
        /// A Scene 0 value equal to this is shown as the keep-last-defined-dim-level text instead
        /// of a percentage.
        /// </summary>
        private const int MASK = 0xFF;
        private readonly CodedMainsViewModel _viewModel;
        private ZentevikLabel lblScene1Value;
        private ZentevikLabel lblScene0Value;
        private ZentevikLabel lblFallbackDetectionTimeValue;
        private ZentevikLabel lblFastFadeTimeValue;
        private ZentevikLabel lblFadeTimeValue;
        private ZentevikLabel lblOverrideValue;
        private ZentevikLabel lblEnabledValue;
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
        private ZentevikLabel lblPowerOnLevelValue;
        private ZentevikLabel lblEnabled;
        private ZentevikGroupBox grpCodedMains;
        private TableLayoutPanel tlpMain;
        private ZentevikLabel lblOverride;

        internal CodedMainsSummary(CodedMainsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            // Replaces the designer's fixed group box caption with the feature's short name.
            grpCodedMains.Text = FeatureSet.CodedMains.ShortName;
            InitViewDependingOnViewModel();
            InitValues();
        }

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
                // Row 1 holds the Enabled pair; row 0 is an 8-pixel top spacer, so a height of 0
                // collapses the row and moves the remaining rows up.
                tlpMain.RowStyles[1].Height = 0;
            }

            // With no override the labels are already hidden by InitViewDependingOnViewModel, so
            // Override is not read.
            if (_viewModel.HasOverride)
            {
                lblOverrideValue.Text = _viewModel.Override.Value ? SummaryStrings.Yes : SummaryStrings.No;
            }

            // The raw step value is also used as an index into the seconds table, so it must fall
            // within that table's range. For a step of 3, the label reads "3" followed by the
            // table entry at index 3 in parentheses.
            lblFadeTimeValue.Text = string.Format("{0}  ({1})", _viewModel.FadeTime.Value, CodedMainsViewModelDefaults.FadeTimeSeconds[_viewModel.FadeTime.Value]);
            lblFastFadeTimeValue.Text = string.Format("{0} ({1})", _viewModel.FastFadeTime.Value, CodedMainsViewModelDefaults.FastFadeTimesSeconds[_viewModel.FastFadeTime.Value]);
            lblFallbackDetectionTimeValue.Text = string.Format("{0} {1}", _viewModel.FallbackDetectionTime.Value, SummaryStrings.Minutes);
            lblPowerOnLevelValue.Text = string.Format("{0} {1}", _viewModel.PowerOnLevel.Value, SummaryStrings.Percent);
            // For example, 40 becomes "40" plus the percent text. This label spans two columns,
            // which leaves room for the longer keep-level text.
            lblScene0Value.Text = _viewModel.Scene0.Value == MASK ? SummaryStrings.KeepLastDefinedDimLevel : string.Format("{0} {1}", _viewModel.Scene0.Value, SummaryStrings.Percent);
            lblScene1Value.Text = string.Format("{0} {1}", _viewModel.Scene1.Value, SummaryStrings.Percent);
            lblScene2Value.Text = string.Format("{0} {1}", _viewModel.Scene2.Value, SummaryStrings.Percent);
            lblScene3Value.Text = string.Format("{0} {1}", _viewModel.Scene3.Value, SummaryStrings.Percent);
            lblScene4Value.Text = string.Format("{0} {1}", _viewModel.Scene4.Value, SummaryStrings.Percent);
            lblScene5Value.Text = string.Format("{0} {1}", _viewModel.Scene5.Value, SummaryStrings.Percent);
            lblScene6Value.Text = string.Format("{0} {1}", _viewModel.Scene6.Value, SummaryStrings.Percent);
            lblScene7Value.Text = string.Format("{0} {1}", _viewModel.Scene7.Value, SummaryStrings.Percent);
            lblScene8Value.Text = string.Format("{0} {1}", _viewModel.Scene8.Value, SummaryStrings.Percent);
            lblScene9Value.Text = string.Format("{0} {1}", _viewModel.Scene9.Value, SummaryStrings.Percent);
            lblScene10Value.Text = string.Format("{0} {1}", _viewModel.Scene10.Value, SummaryStrings.Percent);
            lblScene11Value.Text = string.Format("{0} {1}", _viewModel.Scene11.Value, SummaryStrings.Percent);
            lblScene12Value.Text = string.Format("{0} {1}", _viewModel.Scene12.Value, SummaryStrings.Percent);
        }

        private void InitViewDependingOnViewModel()
        {
            lblOverride.Visible = _viewModel.HasOverride;
            lblOverrideValue.Visible = _viewModel.HasOverride;

            // Row 2 holds the override pair. It gets a height of 21 when shown and 0 when
            // collapsed.
            tlpMain.RowStyles[2].Height = _viewModel.HasOverride ? 21 : 0;
        }

        /// <summary>
        /// Builds a 5-column, 14-row table with captions in columns 0 and 2 and values in columns 1
        /// and 3. Row 5 is a 10-pixel gap before the scenes. Scenes 0–6 fill rows 6–12 on the left,
        /// and scenes 7–12 fill rows 7–12 on the right. Value labels start as "placeholder" until
        /// InitValues runs.
        /// </summary>
        private void InitializeComponent()
        {
            lblOverride = new ZentevikLabel();
            grpCodedMains = new ZentevikGroupBox();
            tlpMain = new TableLayoutPanel();
            lblScene1Value = new ZentevikLabel();
            lblScene0Value = new ZentevikLabel();
            lblEnabledValue = new ZentevikLabel();
            lblEnabled = new ZentevikLabel();
            lblScene2Value = new ZentevikLabel();
            lblScene3Value = new ZentevikLabel();
            lblScene4Value = new ZentevikLabel();
            lblScene5Value = new ZentevikLabel();
            lblScene6Value = new ZentevikLabel();
            lblOverrideValue = new ZentevikLabel();
            lblFadeTimeValue = new ZentevikLabel();
            lblFastFadeTimeValue = new ZentevikLabel();
            lblFallbackDetectionTimeValue = new ZentevikLabel();
            lblPowerOnLevelValue = new ZentevikLabel();
            lblScene7Value = new ZentevikLabel();
            lblScene8Value = new ZentevikLabel();
            lblScene9Value = new ZentevikLabel();
            lblScene10Value = new ZentevikLabel();
            lblScene11Value = new ZentevikLabel();
            lblScene12Value = new ZentevikLabel();
            ZentevikLabel lblScene0 = new ZentevikLabel();
            ZentevikLabel lblScene1 = new ZentevikLabel();
            ZentevikLabel lblScene2 = new ZentevikLabel();
            ZentevikLabel lblScene3 = new ZentevikLabel();
            ZentevikLabel lblScene4 = new ZentevikLabel();
            ZentevikLabel lblScene5 = new ZentevikLabel();
            ZentevikLabel lblFadeTime = new ZentevikLabel();
            ZentevikLabel lblFastFadeTime = new ZentevikLabel();
            ZentevikLabel lblFallbackDetectionTime = new ZentevikLabel();
            ZentevikLabel lblPowerOnLevel = new ZentevikLabel();
            ZentevikLabel lblScene6 = new ZentevikLabel();
            ZentevikLabel lblScene9 = new ZentevikLabel();
            ZentevikLabel lblScene8 = new ZentevikLabel();
            ZentevikLabel lblScene7 = new ZentevikLabel();
            ZentevikLabel lblScene10 = new ZentevikLabel();
            ZentevikLabel lblScene11 = new ZentevikLabel();
            ZentevikLabel lblScene12 = new ZentevikLabel();
            grpCodedMains.SuspendLayout();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // lblScene0
            // 
            lblScene0.AutoSize = true;
            lblScene0.BackColor = Color.FromArgb(255, 255, 255);
            lblScene0.Dock = DockStyle.Fill;
            lblScene0.Font = new Font("Verdana", 8F);
            lblScene0.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene0.Location = new Point(3, 98);
            lblScene0.Name = "lblScene0";
            lblScene0.Size = new Size(144, 20);
            lblScene0.TabIndex = 47;
            lblScene0.Text = "Scene 0 / Fallback:";
            lblScene0.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene1
            // 
            lblScene1.AutoSize = true;
            lblScene1.BackColor = Color.FromArgb(255, 255, 255);
            lblScene1.Dock = DockStyle.Fill;
            lblScene1.Font = new Font("Verdana", 8F);
            lblScene1.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene1.Location = new Point(3, 118);
            lblScene1.Name = "lblScene1";
            lblScene1.Size = new Size(144, 20);
            lblScene1.TabIndex = 48;
            lblScene1.Text = "Scene 1:";
            lblScene1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene2
            // 
            lblScene2.AutoSize = true;
            lblScene2.BackColor = Color.FromArgb(255, 255, 255);
            lblScene2.Dock = DockStyle.Fill;
            lblScene2.Font = new Font("Verdana", 8F);
            lblScene2.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene2.Location = new Point(3, 138);
            lblScene2.Name = "lblScene2";
            lblScene2.Size = new Size(144, 20);
            lblScene2.TabIndex = 49;
            lblScene2.Text = "Scene 2:";
            lblScene2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene3
            // 
            lblScene3.AutoSize = true;
            lblScene3.BackColor = Color.FromArgb(255, 255, 255);
            lblScene3.Dock = DockStyle.Fill;
            lblScene3.Font = new Font("Verdana", 8F);
            lblScene3.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene3.Location = new Point(3, 158);
            lblScene3.Name = "lblScene3";
            lblScene3.Size = new Size(144, 20);
            lblScene3.TabIndex = 50;
            lblScene3.Text = "Scene 3:";
            lblScene3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene4
            // 
            lblScene4.AutoSize = true;
            lblScene4.BackColor = Color.FromArgb(255, 255, 255);
            lblScene4.Dock = DockStyle.Fill;
            lblScene4.Font = new Font("Verdana", 8F);
            lblScene4.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene4.Location = new Point(3, 178);
            lblScene4.Name = "lblScene4";
            lblScene4.Size = new Size(144, 20);
            lblScene4.TabIndex = 51;
            lblScene4.Text = "Scene 4:";
            lblScene4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene5
            // 
            lblScene5.AutoSize = true;
            lblScene5.BackColor = Color.FromArgb(255, 255, 255);
            lblScene5.Dock = DockStyle.Fill;
            lblScene5.Font = new Font("Verdana", 8F);
            lblScene5.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene5.Location = new Point(3, 198);
            lblScene5.Name = "lblScene5";
            lblScene5.Size = new Size(144, 20);
            lblScene5.TabIndex = 52;
            lblScene5.Text = "Scene 5:";
            lblScene5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOverride
            // 
            lblOverride.AutoSize = true;
            lblOverride.BackColor = Color.FromArgb(255, 255, 255);
            lblOverride.Dock = DockStyle.Fill;
            lblOverride.Font = new Font("Verdana", 8F);
            lblOverride.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverride.Location = new Point(3, 28);
            lblOverride.Name = "lblOverride";
            lblOverride.Size = new Size(144, 20);
            lblOverride.TabIndex = 8;
            lblOverride.Text = "Override:";
            lblOverride.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFadeTime
            // 
            lblFadeTime.AutoSize = true;
            lblFadeTime.BackColor = Color.FromArgb(255, 255, 255);
            lblFadeTime.Dock = DockStyle.Fill;
            lblFadeTime.Font = new Font("Verdana", 8F);
            lblFadeTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblFadeTime.Location = new Point(3, 48);
            lblFadeTime.Name = "lblFadeTime";
            lblFadeTime.Size = new Size(144, 20);
            lblFadeTime.TabIndex = 12;
            lblFadeTime.Text = "Fade time:";
            lblFadeTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFastFadeTime
            // 
            lblFastFadeTime.AutoSize = true;
            lblFastFadeTime.BackColor = Color.FromArgb(255, 255, 255);
            lblFastFadeTime.Dock = DockStyle.Fill;
            lblFastFadeTime.Font = new Font("Verdana", 8F);
            lblFastFadeTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblFastFadeTime.Location = new Point(243, 48);
            lblFastFadeTime.Name = "lblFastFadeTime";
            lblFastFadeTime.Size = new Size(144, 20);
            lblFastFadeTime.TabIndex = 16;
            lblFastFadeTime.Text = "Fast fade time:";
            lblFastFadeTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFallbackDetectionTime
            // 
            lblFallbackDetectionTime.AutoSize = true;
            lblFallbackDetectionTime.BackColor = Color.FromArgb(255, 255, 255);
            lblFallbackDetectionTime.Dock = DockStyle.Fill;
            lblFallbackDetectionTime.Font = new Font("Verdana", 8F);
            lblFallbackDetectionTime.ForeColor = Color.FromArgb(75, 75, 75);
            lblFallbackDetectionTime.Location = new Point(3, 68);
            lblFallbackDetectionTime.Name = "lblFallbackDetectionTime";
            lblFallbackDetectionTime.Size = new Size(144, 20);
            lblFallbackDetectionTime.TabIndex = 20;
            lblFallbackDetectionTime.Text = "Fallback detection time:";
            lblFallbackDetectionTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPowerOnLevel
            // 
            lblPowerOnLevel.AutoSize = true;
            lblPowerOnLevel.BackColor = Color.FromArgb(255, 255, 255);
            lblPowerOnLevel.Dock = DockStyle.Fill;
            lblPowerOnLevel.Font = new Font("Verdana", 8F);
            lblPowerOnLevel.ForeColor = Color.FromArgb(75, 75, 75);
            lblPowerOnLevel.Location = new Point(243, 68);
            lblPowerOnLevel.Name = "lblPowerOnLevel";
            lblPowerOnLevel.Size = new Size(144, 20);
            lblPowerOnLevel.TabIndex = 88;
            lblPowerOnLevel.Text = "Power on level:";
            lblPowerOnLevel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene6
            // 
            lblScene6.AutoSize = true;
            lblScene6.BackColor = Color.FromArgb(255, 255, 255);
            lblScene6.Dock = DockStyle.Fill;
            lblScene6.Font = new Font("Verdana", 8F);
            lblScene6.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene6.Location = new Point(3, 218);
            lblScene6.Name = "lblScene6";
            lblScene6.Size = new Size(144, 20);
            lblScene6.TabIndex = 53;
            lblScene6.Text = "Scene 6:";
            lblScene6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene9
            // 
            lblScene9.AutoSize = true;
            lblScene9.BackColor = Color.FromArgb(255, 255, 255);
            lblScene9.Dock = DockStyle.Fill;
            lblScene9.Font = new Font("Verdana", 8F);
            lblScene9.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene9.Location = new Point(243, 158);
            lblScene9.Name = "lblScene9";
            lblScene9.Size = new Size(144, 20);
            lblScene9.TabIndex = 38;
            lblScene9.Text = "Scene 9:";
            lblScene9.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene8
            // 
            lblScene8.AutoSize = true;
            lblScene8.BackColor = Color.FromArgb(255, 255, 255);
            lblScene8.Dock = DockStyle.Fill;
            lblScene8.Font = new Font("Verdana", 8F);
            lblScene8.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene8.Location = new Point(243, 138);
            lblScene8.Name = "lblScene8";
            lblScene8.Size = new Size(144, 20);
            lblScene8.TabIndex = 37;
            lblScene8.Text = "Scene 8:";
            lblScene8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene7
            // 
            lblScene7.AutoSize = true;
            lblScene7.BackColor = Color.FromArgb(255, 255, 255);
            lblScene7.Dock = DockStyle.Fill;
            lblScene7.Font = new Font("Verdana", 8F);
            lblScene7.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene7.Location = new Point(243, 118);
            lblScene7.Name = "lblScene7";
            lblScene7.Size = new Size(144, 20);
            lblScene7.TabIndex = 54;
            lblScene7.Text = "Scene 7:";
            lblScene7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene10
            // 
            lblScene10.AutoSize = true;
            lblScene10.BackColor = Color.FromArgb(255, 255, 255);
            lblScene10.Dock = DockStyle.Fill;
            lblScene10.Font = new Font("Verdana", 8F);
            lblScene10.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene10.Location = new Point(243, 178);
            lblScene10.Name = "lblScene10";
            lblScene10.Size = new Size(144, 20);
            lblScene10.TabIndex = 39;
            lblScene10.Text = "Scene 10:";
            lblScene10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene11
            // 
            lblScene11.AutoSize = true;
            lblScene11.BackColor = Color.FromArgb(255, 255, 255);
            lblScene11.Dock = DockStyle.Fill;
            lblScene11.Font = new Font("Verdana", 8F);
            lblScene11.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene11.Location = new Point(243, 198);
            lblScene11.Name = "lblScene11";
            lblScene11.Size = new Size(144, 20);
            lblScene11.TabIndex = 40;
            lblScene11.Text = "Scene 11:";
            lblScene11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene12
            // 
            lblScene12.AutoSize = true;
            lblScene12.BackColor = Color.FromArgb(255, 255, 255);
            lblScene12.Dock = DockStyle.Fill;
            lblScene12.Font = new Font("Verdana", 8F);
            lblScene12.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene12.Location = new Point(243, 218);
            lblScene12.Name = "lblScene12";
            lblScene12.Size = new Size(144, 20);
            lblScene12.TabIndex = 41;
            lblScene12.Text = "Scene 12:";
            lblScene12.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // grpCodedMains
            // 
            grpCodedMains.Controls.Add(tlpMain);
            grpCodedMains.Dock = DockStyle.Fill;
            grpCodedMains.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpCodedMains.Location = new Point(0, 0);
            grpCodedMains.Name = "grpCodedMains";
            grpCodedMains.Size = new Size(473, 262);
            grpCodedMains.TabIndex = 1;
            grpCodedMains.TabStop = false;
            grpCodedMains.Text = "Coded Mains";
            grpCodedMains.WidgetStatus = BorderStatus.Normal;
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 5;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tlpMain.ColumnStyles.Add(new ColumnStyle());
            tlpMain.Controls.Add(lblScene1Value, 1, 7);
            tlpMain.Controls.Add(lblScene0Value, 1, 6);
            tlpMain.Controls.Add(lblEnabledValue, 1, 1);
            tlpMain.Controls.Add(lblEnabled, 0, 1);
            tlpMain.Controls.Add(lblScene2Value, 1, 8);
            tlpMain.Controls.Add(lblScene3Value, 1, 9);
            tlpMain.Controls.Add(lblScene4Value, 1, 10);
            tlpMain.Controls.Add(lblScene0, 0, 6);
            tlpMain.Controls.Add(lblScene1, 0, 7);
            tlpMain.Controls.Add(lblScene2, 0, 8);
            tlpMain.Controls.Add(lblScene3, 0, 9);
            tlpMain.Controls.Add(lblScene4, 0, 10);
            tlpMain.Controls.Add(lblScene5, 0, 11);
            tlpMain.Controls.Add(lblScene5Value, 1, 11);
            tlpMain.Controls.Add(lblScene6Value, 1, 12);
            tlpMain.Controls.Add(lblOverrideValue, 1, 2);
            tlpMain.Controls.Add(lblOverride, 0, 2);
            tlpMain.Controls.Add(lblFadeTime, 0, 3);
            tlpMain.Controls.Add(lblFadeTimeValue, 1, 3);
            tlpMain.Controls.Add(lblFastFadeTime, 2, 3);
            tlpMain.Controls.Add(lblFastFadeTimeValue, 3, 3);
            tlpMain.Controls.Add(lblFallbackDetectionTime, 0, 4);
            tlpMain.Controls.Add(lblFallbackDetectionTimeValue, 1, 4);
            tlpMain.Controls.Add(lblPowerOnLevelValue, 3, 4);
            tlpMain.Controls.Add(lblPowerOnLevel, 2, 4);
            tlpMain.Controls.Add(lblScene6, 0, 12);
            tlpMain.Controls.Add(lblScene9, 2, 9);
            tlpMain.Controls.Add(lblScene8, 2, 8);
            tlpMain.Controls.Add(lblScene7, 2, 7);
            tlpMain.Controls.Add(lblScene10, 2, 10);
            tlpMain.Controls.Add(lblScene11, 2, 11);
            tlpMain.Controls.Add(lblScene12, 2, 12);
            tlpMain.Controls.Add(lblScene7Value, 3, 7);
            tlpMain.Controls.Add(lblScene8Value, 3, 8);
            tlpMain.Controls.Add(lblScene9Value, 3, 9);
            tlpMain.Controls.Add(lblScene10Value, 3, 10);
            tlpMain.Controls.Add(lblScene11Value, 3, 11);
            tlpMain.Controls.Add(lblScene12Value, 3, 12);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(3, 16);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 14;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.Size = new Size(467, 243);
            tlpMain.TabIndex = 0;
            // 
            // lblScene1Value
            // 
            lblScene1Value.AutoSize = true;
            lblScene1Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene1Value.Dock = DockStyle.Fill;
            lblScene1Value.Font = new Font("Verdana", 8F);
            lblScene1Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene1Value.Location = new Point(153, 118);
            lblScene1Value.Name = "lblScene1Value";
            lblScene1Value.Size = new Size(84, 20);
            lblScene1Value.TabIndex = 29;
            lblScene1Value.Text = "placeholder";
            lblScene1Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene0Value
            // 
            lblScene0Value.AutoSize = true;
            lblScene0Value.BackColor = Color.FromArgb(255, 255, 255);
            tlpMain.SetColumnSpan(lblScene0Value, 2);
            lblScene0Value.Dock = DockStyle.Fill;
            lblScene0Value.Font = new Font("Verdana", 8F);
            lblScene0Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene0Value.Location = new Point(153, 98);
            lblScene0Value.Name = "lblScene0Value";
            lblScene0Value.Size = new Size(234, 20);
            lblScene0Value.TabIndex = 25;
            lblScene0Value.Text = "placeholder";
            lblScene0Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnabledValue
            // 
            lblEnabledValue.AutoSize = true;
            lblEnabledValue.BackColor = Color.FromArgb(255, 255, 255);
            lblEnabledValue.Dock = DockStyle.Fill;
            lblEnabledValue.Font = new Font("Verdana", 8F);
            lblEnabledValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblEnabledValue.Location = new Point(153, 8);
            lblEnabledValue.Name = "lblEnabledValue";
            lblEnabledValue.Size = new Size(84, 20);
            lblEnabledValue.TabIndex = 5;
            lblEnabledValue.Text = "placeholder";
            lblEnabledValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEnabled
            // 
            lblEnabled.AutoSize = true;
            lblEnabled.BackColor = Color.FromArgb(255, 255, 255);
            lblEnabled.Dock = DockStyle.Fill;
            lblEnabled.Font = new Font("Verdana", 8F);
            lblEnabled.ForeColor = Color.FromArgb(75, 75, 75);
            lblEnabled.Location = new Point(3, 8);
            lblEnabled.Name = "lblEnabled";
            lblEnabled.Size = new Size(144, 20);
            lblEnabled.TabIndex = 0;
            lblEnabled.Text = "Enabled:";
            lblEnabled.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene2Value
            // 
            lblScene2Value.AutoSize = true;
            lblScene2Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene2Value.Dock = DockStyle.Fill;
            lblScene2Value.Font = new Font("Verdana", 8F);
            lblScene2Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene2Value.Location = new Point(153, 138);
            lblScene2Value.Name = "lblScene2Value";
            lblScene2Value.Size = new Size(84, 20);
            lblScene2Value.TabIndex = 33;
            lblScene2Value.Text = "placeholder";
            lblScene2Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene3Value
            // 
            lblScene3Value.AutoSize = true;
            lblScene3Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene3Value.Dock = DockStyle.Fill;
            lblScene3Value.Font = new Font("Verdana", 8F);
            lblScene3Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene3Value.Location = new Point(153, 158);
            lblScene3Value.Name = "lblScene3Value";
            lblScene3Value.Size = new Size(84, 20);
            lblScene3Value.TabIndex = 34;
            lblScene3Value.Text = "placeholder";
            lblScene3Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene4Value
            // 
            lblScene4Value.AutoSize = true;
            lblScene4Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene4Value.Dock = DockStyle.Fill;
            lblScene4Value.Font = new Font("Verdana", 8F);
            lblScene4Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene4Value.Location = new Point(153, 178);
            lblScene4Value.Name = "lblScene4Value";
            lblScene4Value.Size = new Size(84, 20);
            lblScene4Value.TabIndex = 35;
            lblScene4Value.Text = "placeholder";
            lblScene4Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene5Value
            // 
            lblScene5Value.AutoSize = true;
            lblScene5Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene5Value.Dock = DockStyle.Fill;
            lblScene5Value.Font = new Font("Verdana", 8F);
            lblScene5Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene5Value.Location = new Point(153, 198);
            lblScene5Value.Name = "lblScene5Value";
            lblScene5Value.Size = new Size(84, 20);
            lblScene5Value.TabIndex = 55;
            lblScene5Value.Text = "placeholder";
            lblScene5Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene6Value
            // 
            lblScene6Value.AutoSize = true;
            lblScene6Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene6Value.Dock = DockStyle.Fill;
            lblScene6Value.Font = new Font("Verdana", 8F);
            lblScene6Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene6Value.Location = new Point(153, 218);
            lblScene6Value.Name = "lblScene6Value";
            lblScene6Value.Size = new Size(84, 20);
            lblScene6Value.TabIndex = 56;
            lblScene6Value.Text = "placeholder";
            lblScene6Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOverrideValue
            // 
            lblOverrideValue.AutoSize = true;
            lblOverrideValue.BackColor = Color.FromArgb(255, 255, 255);
            lblOverrideValue.Dock = DockStyle.Fill;
            lblOverrideValue.Font = new Font("Verdana", 8F);
            lblOverrideValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblOverrideValue.Location = new Point(153, 28);
            lblOverrideValue.Name = "lblOverrideValue";
            lblOverrideValue.Size = new Size(84, 20);
            lblOverrideValue.TabIndex = 9;
            lblOverrideValue.Text = "placeholder";
            lblOverrideValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFadeTimeValue
            // 
            lblFadeTimeValue.AutoSize = true;
            lblFadeTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFadeTimeValue.Dock = DockStyle.Fill;
            lblFadeTimeValue.Font = new Font("Verdana", 8F);
            lblFadeTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFadeTimeValue.Location = new Point(153, 48);
            lblFadeTimeValue.Name = "lblFadeTimeValue";
            lblFadeTimeValue.Size = new Size(84, 20);
            lblFadeTimeValue.TabIndex = 13;
            lblFadeTimeValue.Text = "placeholder";
            lblFadeTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFastFadeTimeValue
            // 
            lblFastFadeTimeValue.AutoSize = true;
            lblFastFadeTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFastFadeTimeValue.Dock = DockStyle.Fill;
            lblFastFadeTimeValue.Font = new Font("Verdana", 8F);
            lblFastFadeTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFastFadeTimeValue.Location = new Point(393, 48);
            lblFastFadeTimeValue.Name = "lblFastFadeTimeValue";
            lblFastFadeTimeValue.Size = new Size(84, 20);
            lblFastFadeTimeValue.TabIndex = 17;
            lblFastFadeTimeValue.Text = "placeholder";
            lblFastFadeTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFallbackDetectionTimeValue
            // 
            lblFallbackDetectionTimeValue.AutoSize = true;
            lblFallbackDetectionTimeValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFallbackDetectionTimeValue.Dock = DockStyle.Fill;
            lblFallbackDetectionTimeValue.Font = new Font("Verdana", 8F);
            lblFallbackDetectionTimeValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFallbackDetectionTimeValue.Location = new Point(153, 68);
            lblFallbackDetectionTimeValue.Name = "lblFallbackDetectionTimeValue";
            lblFallbackDetectionTimeValue.Size = new Size(84, 20);
            lblFallbackDetectionTimeValue.TabIndex = 21;
            lblFallbackDetectionTimeValue.Text = "placeholder";
            lblFallbackDetectionTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPowerOnLevelValue
            // 
            lblPowerOnLevelValue.AutoSize = true;
            lblPowerOnLevelValue.BackColor = Color.FromArgb(255, 255, 255);
            lblPowerOnLevelValue.Dock = DockStyle.Fill;
            lblPowerOnLevelValue.Font = new Font("Verdana", 8F);
            lblPowerOnLevelValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblPowerOnLevelValue.Location = new Point(393, 68);
            lblPowerOnLevelValue.Name = "lblPowerOnLevelValue";
            lblPowerOnLevelValue.Size = new Size(84, 20);
            lblPowerOnLevelValue.TabIndex = 87;
            lblPowerOnLevelValue.Text = "placeholder";
            lblPowerOnLevelValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene7Value
            // 
            lblScene7Value.AutoSize = true;
            lblScene7Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene7Value.Dock = DockStyle.Fill;
            lblScene7Value.Font = new Font("Verdana", 8F);
            lblScene7Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene7Value.Location = new Point(393, 118);
            lblScene7Value.Name = "lblScene7Value";
            lblScene7Value.Size = new Size(84, 20);
            lblScene7Value.TabIndex = 57;
            lblScene7Value.Text = "placeholder";
            lblScene7Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene8Value
            // 
            lblScene8Value.AutoSize = true;
            lblScene8Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene8Value.Dock = DockStyle.Fill;
            lblScene8Value.Font = new Font("Verdana", 8F);
            lblScene8Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene8Value.Location = new Point(393, 138);
            lblScene8Value.Name = "lblScene8Value";
            lblScene8Value.Size = new Size(84, 20);
            lblScene8Value.TabIndex = 79;
            lblScene8Value.Text = "placeholder";
            lblScene8Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene9Value
            // 
            lblScene9Value.AutoSize = true;
            lblScene9Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene9Value.Dock = DockStyle.Fill;
            lblScene9Value.Font = new Font("Verdana", 8F);
            lblScene9Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene9Value.Location = new Point(393, 158);
            lblScene9Value.Name = "lblScene9Value";
            lblScene9Value.Size = new Size(84, 20);
            lblScene9Value.TabIndex = 80;
            lblScene9Value.Text = "placeholder";
            lblScene9Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene10Value
            // 
            lblScene10Value.AutoSize = true;
            lblScene10Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene10Value.Dock = DockStyle.Fill;
            lblScene10Value.Font = new Font("Verdana", 8F);
            lblScene10Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene10Value.Location = new Point(393, 178);
            lblScene10Value.Name = "lblScene10Value";
            lblScene10Value.Size = new Size(84, 20);
            lblScene10Value.TabIndex = 81;
            lblScene10Value.Text = "placeholder";
            lblScene10Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene11Value
            // 
            lblScene11Value.AutoSize = true;
            lblScene11Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene11Value.Dock = DockStyle.Fill;
            lblScene11Value.Font = new Font("Verdana", 8F);
            lblScene11Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene11Value.Location = new Point(393, 198);
            lblScene11Value.Name = "lblScene11Value";
            lblScene11Value.Size = new Size(84, 20);
            lblScene11Value.TabIndex = 82;
            lblScene11Value.Text = "placeholder";
            lblScene11Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblScene12Value
            // 
            lblScene12Value.AutoSize = true;
            lblScene12Value.BackColor = Color.FromArgb(255, 255, 255);
            lblScene12Value.Dock = DockStyle.Fill;
            lblScene12Value.Font = new Font("Verdana", 8F);
            lblScene12Value.ForeColor = Color.FromArgb(75, 75, 75);
            lblScene12Value.Location = new Point(393, 218);
            lblScene12Value.Name = "lblScene12Value";
            lblScene12Value.Size = new Size(84, 20);
            lblScene12Value.TabIndex = 83;
            lblScene12Value.Text = "placeholder";
            lblScene12Value.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CodedMainsSummary
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpCodedMains);
            Name = "CodedMainsSummary";
            Size = new Size(473, 262);
            grpCodedMains.ResumeLayout(false);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
