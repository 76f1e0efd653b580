/*
 * Shows a grouped summary of two channels' fast fade time and dimming curve, plus a channel
 * number, read from a view model. The constructor builds the controls, titles the group box, then
 * InitValues copies view-model values into the placeholder labels; any label it skips keeps the
 * text "placeHolder".
 */
using System.Drawing;
using System.Windows.Forms;
using FeatureDali207DC;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    internal class Dali207DCSummary : SummaryBase
    {
        private readonly Dali207DCViewModel _viewModel;

        private ZentevikGroupBox zentevikGroupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikLabel zentevikLabel1;
        private ZentevikLabel zentevikLabel2;
        private ZentevikLabel FadeTime2PlaceHolder;
        private ZentevikLabel DimmingCurve2PlaceHolder;
        private ZentevikLabel zentevikLabel3;
        private ZentevikLabel zentevikLabel4;
        private ZentevikLabel FadeTime1PlaceHolder;
        private ZentevikLabel dimmingCurve1PlaceHolder;
        private ZentevikLabel zentevikLabel7;
        private ZentevikLabel ChannelNumberPlaceHolder;
        private ZentevikLabel zentevikLabel9;
        private ZentevikLabel zentevikLabel10;

        internal Dali207DCSummary(Dali207DCViewModel viewModel) : base(viewModel)
        {
            // Must run first, because the labels written below and in InitValues stay null until
            // they are created here.
            InitializeComponent();

            // Assigned before InitValues, which reads it.
            _viewModel = viewModel;
            ViewType = SummaryViewType.RowLayout;
            zentevikGroupBox1.Text = Utility.FeatureSet.Dali207DC.ShortName;
            InitValues();
        }

        protected sealed override void InitValues()
        {
            // Indexed by the curve value: 0 shows Logarithmic, 1 shows Linear.
            string[] dimmingCurveValues = { "Logarithmic", "Linear" };

            FadeTime1PlaceHolder.Text = _viewModel.FastFadeTime.Value.ToString();

            // Index only after the helper check passes; when it fails, the label keeps its
            // placeholder text.
            if (Dali207DCSummaryHelper.IsValidDimmingCurve(_viewModel))
            {
                dimmingCurve1PlaceHolder.Text = dimmingCurveValues[_viewModel.DimmingCurve.Value].ToString();
            }

            FadeTime2PlaceHolder.Text = _viewModel.FastFadeTime2.Value.ToString();

            if (Dali207DCSummaryHelper.IsValidDimmingCurve2(_viewModel))
            {
                DimmingCurve2PlaceHolder.Text = dimmingCurveValues[_viewModel.DimmingCurve2.Value].ToString();
            }

            ChannelNumberPlaceHolder.Text = _viewModel.Channel2.ToString();
        }

        /// <summary>
        /// Applies the shared label style (Verdana 8, dark grey on white, middle-left, auto-sized)
        /// plus each label's own position, tab order and text.
        /// </summary>
        private static void SetupLabel(ZentevikLabel label, string name, Point location, Size size, int tabIndex, string text)
        {
            label.AutoSize = true;
            label.BackColor = Color.FromArgb(255, 255, 255);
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
        /// Builds a two-column table (130 and 79 pixels, seven rows) inside the group box. Row 0
        /// heads channel 1 and rows 1–2 hold its values; row 3 heads channel 2 and rows 4–5 hold
        /// its values.
        /// </summary>
        private void InitializeComponent()
        {
            zentevikGroupBox1 = new ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            zentevikLabel3 = new ZentevikLabel();
            zentevikLabel4 = new ZentevikLabel();
            FadeTime1PlaceHolder = new ZentevikLabel();
            dimmingCurve1PlaceHolder = new ZentevikLabel();
            zentevikLabel7 = new ZentevikLabel();
            ChannelNumberPlaceHolder = new ZentevikLabel();
            zentevikLabel2 = new ZentevikLabel();
            DimmingCurve2PlaceHolder = new ZentevikLabel();
            zentevikLabel1 = new ZentevikLabel();
            FadeTime2PlaceHolder = new ZentevikLabel();
            zentevikLabel9 = new ZentevikLabel();
            zentevikLabel10 = new ZentevikLabel();
            zentevikGroupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // zentevikGroupBox1
            zentevikGroupBox1.Controls.Add(tableLayoutPanel1);
            zentevikGroupBox1.Font = new Font("Verdana", 8f, FontStyle.Bold);
            zentevikGroupBox1.Location = new Point(3, 3);
            zentevikGroupBox1.Name = "zentevikGroupBox1";
            zentevikGroupBox1.Size = new Size(400, 189);
            zentevikGroupBox1.TabIndex = 1;
            zentevikGroupBox1.TabStop = false;
            zentevikGroupBox1.Text = "zentevikGroupBox1";
            zentevikGroupBox1.WidgetStatus = BorderStatus.Normal;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 79f));
            tableLayoutPanel1.Controls.Add(zentevikLabel3, 0, 1);
            tableLayoutPanel1.Controls.Add(zentevikLabel4, 0, 2);
            tableLayoutPanel1.Controls.Add(FadeTime1PlaceHolder, 1, 1);
            tableLayoutPanel1.Controls.Add(dimmingCurve1PlaceHolder, 1, 2);
            tableLayoutPanel1.Controls.Add(zentevikLabel2, 0, 5);
            tableLayoutPanel1.Controls.Add(DimmingCurve2PlaceHolder, 1, 5);
            tableLayoutPanel1.Controls.Add(zentevikLabel1, 0, 4);
            tableLayoutPanel1.Controls.Add(FadeTime2PlaceHolder, 1, 4);
            tableLayoutPanel1.Controls.Add(zentevikLabel9, 0, 0);
            tableLayoutPanel1.Controls.Add(zentevikLabel10, 0, 3);
            tableLayoutPanel1.Location = new Point(0, 19);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(434, 230);
            tableLayoutPanel1.TabIndex = 1;

            SetupLabel(zentevikLabel3, "zentevikLabel3", new Point(3, 60), new Size(96, 13), 4, "Fast Fade Time:");
            SetupLabel(zentevikLabel4, "zentevikLabel4", new Point(3, 81), new Size(102, 13), 5, "Dimming Curve:");
            SetupLabel(FadeTime1PlaceHolder, "FadeTime1PlaceHolder", new Point(188, 60), new Size(74, 13), 6, "placeHolder");
            SetupLabel(dimmingCurve1PlaceHolder, "dimmingCurve1PlaceHolder", new Point(188, 81), new Size(74, 13), 7, "placeHolder");
            SetupLabel(zentevikLabel7, "zentevikLabel7", new Point(3, 20), new Size(167, 13), 8, "Number of active Channels:");
            SetupLabel(ChannelNumberPlaceHolder, "ChannelNumberPlaceHolder", new Point(188, 20), new Size(74, 13), 9, "placeHolder");
            SetupLabel(zentevikLabel2, "zentevikLabel2", new Point(3, 140), new Size(102, 13), 1, "Dimming Curve:");
            SetupLabel(DimmingCurve2PlaceHolder, "DimmingCurve2PlaceHolder", new Point(188, 140), new Size(74, 13), 3, "placeHolder");
            SetupLabel(zentevikLabel1, "zentevikLabel1", new Point(3, 122), new Size(96, 13), 0, "Fast Fade Time:");
            SetupLabel(FadeTime2PlaceHolder, "FadeTime2PlaceHolder", new Point(188, 122), new Size(74, 13), 2, "placeHolder");
            SetupLabel(zentevikLabel9, "zentevikLabel9", new Point(3, 40), new Size(74, 13), 10, "Channel 1:");
            SetupLabel(zentevikLabel10, "zentevikLabel10", new Point(3, 102), new Size(74, 13), 11, "Channel 2:");

            // Dali207DCSummary
            Controls.Add(zentevikGroupBox1);
            Name = "Dali207DCSummary";
            Size = new Size(412, 155);
            zentevikGroupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
