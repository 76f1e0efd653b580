/*
 * Builds a summary panel that shows the view model's current configuration mode. The constructor
 * creates a group box holding a two-column table with a fixed caption and a value label. It then
 * titles the box from the feature's short name and fills the value label through InitValues.
 * InitValues checks the modes in a fixed order and writes the text of the first mode whose
 * view-model property reads 1 and which equals ConfigurationMode.
 */
using LordeMex;
using System.Drawing;
using System.Windows.Forms;
using FeatureMultiConfigMode;
using static FeatureMultiConfigMode.MultiConfigModeViewModel;

namespace MultiOne.Forms.Summary.Views
{
    internal class MultiConfigModeSummary : SummaryBase
    {
        /// <summary>
        /// Kept for InitValues, which reads the mode properties from it; the same instance is also
        /// passed to the base constructor.
        /// </summary>
        private readonly MultiConfigModeViewModel _viewModel;
        private ZentevikGroupBox zentevikGroupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel lblSummeryConfigMode;
        private ZentevikLabel ConfigurationModePlaceHolder;

        internal MultiConfigModeSummary(MultiConfigModeViewModel viewModel) : base(viewModel)
        {
            // Must run first, because the title assignment and InitValues below write to controls
            // created here.
            InitializeComponent();
            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;
            // Replaces the designer's placeholder title set in InitializeComponent.
            zentevikGroupBox1.Text = Utility.FeatureSet.MultiConfigMode.ShortName;

            InitValues();
        }

        protected sealed override void InitValues()
        {
            // A branch matches only when its property parses as 1 and ConfigurationMode casts to
            // the same enum member; int.Parse throws if the property's text is not an integer.
            // Example: ConfigurationMode equal to TwoOf207 with TwoOf207 reading 1 skips the first
            // branch and writes "[1]: 2 x 207". If no branch matches, the label keeps its designer
            // text.
            if (int.Parse(_viewModel.OneOf207.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.OneOf207)
            {
                ConfigurationModePlaceHolder.Text = "[0]: 1 x 207";
            }
            else if (int.Parse(_viewModel.TwoOf207.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.TwoOf207)
            {
                ConfigurationModePlaceHolder.Text = "[1]: 2 x 207";
            }
            else if (int.Parse(_viewModel.ThreeOf207.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.ThreeOf207)
            {
                ConfigurationModePlaceHolder.Text = "[2]: 3 x 207";
            }
            else if (int.Parse(_viewModel.FourOf207.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.FourOf207)
            {
                ConfigurationModePlaceHolder.Text = "[3]: 4 x 207";
            }
            else if (int.Parse(_viewModel.OneOf209TC.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.OneOf209TC)
            {
                ConfigurationModePlaceHolder.Text = "[4]: 1 x 209(TC)";
            }
            else if (int.Parse(_viewModel.TwoOf209TC.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.TwoOf209TC)
            {
                ConfigurationModePlaceHolder.Text = "[5]: 2 x 209(TC)";
            }
            else if (int.Parse(_viewModel.OneOf209RGBWAF.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.OneOf209RGBWAF)
            {
                ConfigurationModePlaceHolder.Text = "[6]: 1 x 209(RGBWAF)";
            }
            else if (int.Parse(_viewModel.OneOf209RGBWAFPlusXY.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.OneOf209RGBWAFPlusXY)
            {
                ConfigurationModePlaceHolder.Text = "[7]: 1 x 209(RGBWAF + xy)";
            }
            else if (int.Parse(_viewModel.OneOf207PlusOneOf209TC.ToString()) == 1 && (MultiConfigModeMode)_viewModel.ConfigurationMode.Value == MultiConfigModeMode.OneOf207PlusOneOf209TC)
            {
                ConfigurationModePlaceHolder.Text = "[8]: 1 x 207 + 1 x 209(Tc)";
            }
        }

        /// <summary>
        /// Puts the caption in column 0 and the value label in column 1 of the table inside the
        /// group box, with layout suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            zentevikGroupBox1 = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblSummeryConfigMode = new ZentevikLabel();
            ConfigurationModePlaceHolder = new ZentevikLabel();
            zentevikGroupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            zentevikGroupBox1.Controls.Add(tableLayoutPanel1);
            zentevikGroupBox1.Font = new Font("Verdana", 8f, FontStyle.Bold);
            zentevikGroupBox1.Location = new Point(0, 0);
            zentevikGroupBox1.Name = "zentevikGroupBox1";
            zentevikGroupBox1.Size = new Size(274, 56);
            zentevikGroupBox1.TabIndex = 1;
            zentevikGroupBox1.TabStop = false;
            zentevikGroupBox1.Text = "zentevikGroupBox1";
            zentevikGroupBox1.WidgetStatus = BorderStatus.Normal;

            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
            tableLayoutPanel1.Controls.Add(lblSummeryConfigMode, 0, 0);
            tableLayoutPanel1.Controls.Add(ConfigurationModePlaceHolder, 1, 0);
            tableLayoutPanel1.Location = new Point(0, 19);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 44f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(269, 25);
            tableLayoutPanel1.TabIndex = 1;

            lblSummeryConfigMode.AutoSize = true;
            lblSummeryConfigMode.BackColor = Color.FromArgb(255, 255, 255);
            lblSummeryConfigMode.Font = new Font("Verdana", 8f);
            lblSummeryConfigMode.ForeColor = Color.FromArgb(75, 75, 75);
            lblSummeryConfigMode.Location = new Point(3, 0);
            lblSummeryConfigMode.Name = "lblSummeryConfigMode";
            lblSummeryConfigMode.Size = new Size(123, 13);
            lblSummeryConfigMode.TabIndex = 0;
            lblSummeryConfigMode.Text = "Configuration Mode:";
            lblSummeryConfigMode.TextAlign = ContentAlignment.MiddleLeft;

            ConfigurationModePlaceHolder.AutoSize = true;
            ConfigurationModePlaceHolder.BackColor = Color.FromArgb(255, 255, 255);
            ConfigurationModePlaceHolder.Font = new Font("Verdana", 8f);
            ConfigurationModePlaceHolder.ForeColor = Color.FromArgb(75, 75, 75);
            ConfigurationModePlaceHolder.Location = new Point(135, 0);
            ConfigurationModePlaceHolder.Name = "ConfigurationModePlaceHolder";
            ConfigurationModePlaceHolder.Size = new Size(131, 26);
            ConfigurationModePlaceHolder.TabIndex = 2;
            ConfigurationModePlaceHolder.Text = "ConfigurationModePlaceHolder";
            ConfigurationModePlaceHolder.TextAlign = ContentAlignment.MiddleLeft;

            Controls.Add(zentevikGroupBox1);
            Name = "MultiConfigModeSummary";
            Size = new Size(276, 50);
            zentevikGroupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
