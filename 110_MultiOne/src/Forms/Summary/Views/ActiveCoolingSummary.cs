/*
 * Shows a read-only summary of active cooling settings. The constructor builds a group box holding
 * a two-column table of caption and value labels, then fills the value labels from the view
 * model's schedule. Fan levels are shown as percent and the two R values as ohms.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MultiOne.Properties;

namespace MultiOne.Forms.Summary.Views
{
    internal class ActiveCoolingSummary : SummaryBase
    {
        #region Private Vars

        private readonly FeatureActiveCooling.ActiveCoolingViewModel _viewModel;

        private LordeMex.ZentevikGroupBox grpActiveCooling;
        private TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikLabel lblRFanStart;
        private LordeMex.ZentevikLabel lblRFanMax;
        private LordeMex.ZentevikLabel lblFanMinLvl;
        private LordeMex.ZentevikLabel lblFanStartLvl;
        private LordeMex.ZentevikLabel lblFanMax;
        private LordeMex.ZentevikLabel lblRFanStartValue;
        private LordeMex.ZentevikLabel lblRFanMaxLvlValue;
        private LordeMex.ZentevikLabel lblFanMinLvlValue;
        private LordeMex.ZentevikLabel lblFanStartLvlValue;
        private LordeMex.ZentevikLabel lblFanMaxLvlValue;

        #endregion

        #region Constructor

        public ActiveCoolingSummary(FeatureActiveCooling.ActiveCoolingViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            // Must come after both InitializeComponent and the _viewModel assignment, because
            // InitValues writes to the value labels and reads _viewModel.
            InitValues();
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Each value is formatted with the invariant culture plus a space and a unit, so a
        /// FanMaxLevel of 80 shows as "80" followed by the Percent string.
        /// </summary>
        protected sealed override void InitValues()
        {
            lblFanMaxLvlValue.Text = _viewModel.Schedule.FanMaxLevel.Value.ToString(CultureInfo.InvariantCulture) + " " + SummaryStrings.Percent;
            lblFanMinLvlValue.Text = _viewModel.Schedule.FanMinLevel.Value.ToString(CultureInfo.InvariantCulture) + " " + SummaryStrings.Percent;
            lblFanStartLvlValue.Text = _viewModel.Schedule.FanStartLevel.Value.ToString(CultureInfo.InvariantCulture) + " " + SummaryStrings.Percent;
            lblRFanStartValue.Text = _viewModel.Schedule.RFanStartTemperature.Value.ToString(CultureInfo.InvariantCulture) + " " + SummaryStrings.Ohm;
            lblRFanMaxLvlValue.Text = _viewModel.Schedule.RFanMaxTemperature.Value.ToString(CultureInfo.InvariantCulture) + " " + SummaryStrings.Ohm;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Row 0 is an 8-pixel spacer, and rows 1 to 5 hold the caption and value pairs.
        /// </summary>
        private void InitializeComponent()
        {
            grpActiveCooling = new LordeMex.ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblRFanStart = new LordeMex.ZentevikLabel();
            lblRFanMax = new LordeMex.ZentevikLabel();
            lblFanMinLvl = new LordeMex.ZentevikLabel();
            lblFanStartLvl = new LordeMex.ZentevikLabel();
            lblFanMax = new LordeMex.ZentevikLabel();
            lblRFanStartValue = new LordeMex.ZentevikLabel();
            lblRFanMaxLvlValue = new LordeMex.ZentevikLabel();
            lblFanMinLvlValue = new LordeMex.ZentevikLabel();
            lblFanStartLvlValue = new LordeMex.ZentevikLabel();
            lblFanMaxLvlValue = new LordeMex.ZentevikLabel();
            grpActiveCooling.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // grpActiveCooling
            //
            grpActiveCooling.Controls.Add(tableLayoutPanel1);
            grpActiveCooling.Dock = DockStyle.Fill;
            grpActiveCooling.Font = new Font("Verdana", 8F, FontStyle.Bold);
            grpActiveCooling.Location = new Point(0, 0);
            grpActiveCooling.Name = "grpActiveCooling";
            grpActiveCooling.Size = new Size(194, 133);
            grpActiveCooling.TabIndex = 0;
            grpActiveCooling.TabStop = false;
            grpActiveCooling.Text = "Active Cooling";
            grpActiveCooling.WidgetStatus = LordeMex.BorderStatus.Normal;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblRFanStart, 0, 1);
            tableLayoutPanel1.Controls.Add(lblRFanMax, 0, 2);
            tableLayoutPanel1.Controls.Add(lblFanMinLvl, 0, 3);
            tableLayoutPanel1.Controls.Add(lblFanStartLvl, 0, 4);
            tableLayoutPanel1.Controls.Add(lblFanMax, 0, 5);
            tableLayoutPanel1.Controls.Add(lblRFanStartValue, 1, 1);
            tableLayoutPanel1.Controls.Add(lblRFanMaxLvlValue, 1, 2);
            tableLayoutPanel1.Controls.Add(lblFanMinLvlValue, 1, 3);
            tableLayoutPanel1.Controls.Add(lblFanStartLvlValue, 1, 4);
            tableLayoutPanel1.Controls.Add(lblFanMaxLvlValue, 1, 5);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(188, 114);
            tableLayoutPanel1.TabIndex = 0;
            //
            // lblRFanStart
            //
            lblRFanStart.AutoSize = true;
            lblRFanStart.BackColor = Color.FromArgb(255, 255, 255);
            lblRFanStart.Dock = DockStyle.Fill;
            lblRFanStart.Font = new Font("Verdana", 8F);
            lblRFanStart.ForeColor = Color.FromArgb(75, 75, 75);
            lblRFanStart.Location = new Point(3, 8);
            lblRFanStart.Name = "lblRFanStart";
            lblRFanStart.Size = new Size(99, 20);
            lblRFanStart.TabIndex = 0;
            lblRFanStart.Text = "R fan start:";
            lblRFanStart.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblRFanMax
            //
            lblRFanMax.AutoSize = true;
            lblRFanMax.BackColor = Color.FromArgb(255, 255, 255);
            lblRFanMax.Dock = DockStyle.Fill;
            lblRFanMax.Font = new Font("Verdana", 8F);
            lblRFanMax.ForeColor = Color.FromArgb(75, 75, 75);
            lblRFanMax.Location = new Point(3, 28);
            lblRFanMax.Name = "lblRFanMax";
            lblRFanMax.Size = new Size(99, 20);
            lblRFanMax.TabIndex = 1;
            lblRFanMax.Text = "R fan max:";
            lblRFanMax.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFanMinLvl
            //
            lblFanMinLvl.AutoSize = true;
            lblFanMinLvl.BackColor = Color.FromArgb(255, 255, 255);
            lblFanMinLvl.Dock = DockStyle.Fill;
            lblFanMinLvl.Font = new Font("Verdana", 8F);
            lblFanMinLvl.ForeColor = Color.FromArgb(75, 75, 75);
            lblFanMinLvl.Location = new Point(3, 48);
            lblFanMinLvl.Name = "lblFanMinLvl";
            lblFanMinLvl.Size = new Size(99, 20);
            lblFanMinLvl.TabIndex = 2;
            lblFanMinLvl.Text = "Fan min level:";
            lblFanMinLvl.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFanStartLvl
            //
            lblFanStartLvl.AutoSize = true;
            lblFanStartLvl.BackColor = Color.FromArgb(255, 255, 255);
            lblFanStartLvl.Dock = DockStyle.Fill;
            lblFanStartLvl.Font = new Font("Verdana", 8F);
            lblFanStartLvl.ForeColor = Color.FromArgb(75, 75, 75);
            lblFanStartLvl.Location = new Point(3, 68);
            lblFanStartLvl.Name = "lblFanStartLvl";
            lblFanStartLvl.Size = new Size(99, 20);
            lblFanStartLvl.TabIndex = 3;
            lblFanStartLvl.Text = "Fan start level:";
            lblFanStartLvl.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFanMax
            //
            lblFanMax.AutoSize = true;
            lblFanMax.BackColor = Color.FromArgb(255, 255, 255);
            lblFanMax.Dock = DockStyle.Fill;
            lblFanMax.Font = new Font("Verdana", 8F);
            lblFanMax.ForeColor = Color.FromArgb(75, 75, 75);
            lblFanMax.Location = new Point(3, 88);
            lblFanMax.Name = "lblFanMax";
            lblFanMax.Size = new Size(99, 20);
            lblFanMax.TabIndex = 4;
            lblFanMax.Text = "Fan max level:";
            lblFanMax.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblRFanStartValue
            //
            lblRFanStartValue.AutoSize = true;
            lblRFanStartValue.BackColor = Color.FromArgb(255, 255, 255);
            lblRFanStartValue.Dock = DockStyle.Fill;
            lblRFanStartValue.Font = new Font("Verdana", 8F);
            lblRFanStartValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblRFanStartValue.Location = new Point(108, 8);
            lblRFanStartValue.Name = "lblRFanStartValue";
            lblRFanStartValue.Size = new Size(77, 20);
            lblRFanStartValue.TabIndex = 6;
            lblRFanStartValue.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblRFanMaxLvlValue
            //
            lblRFanMaxLvlValue.AutoSize = true;
            lblRFanMaxLvlValue.BackColor = Color.FromArgb(255, 255, 255);
            lblRFanMaxLvlValue.Dock = DockStyle.Fill;
            lblRFanMaxLvlValue.Font = new Font("Verdana", 8F);
            lblRFanMaxLvlValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblRFanMaxLvlValue.Location = new Point(108, 28);
            lblRFanMaxLvlValue.Name = "lblRFanMaxLvlValue";
            lblRFanMaxLvlValue.Size = new Size(77, 20);
            lblRFanMaxLvlValue.TabIndex = 7;
            lblRFanMaxLvlValue.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFanMinLvlValue
            //
            lblFanMinLvlValue.AutoSize = true;
            lblFanMinLvlValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFanMinLvlValue.Dock = DockStyle.Fill;
            lblFanMinLvlValue.Font = new Font("Verdana", 8F);
            lblFanMinLvlValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFanMinLvlValue.Location = new Point(108, 48);
            lblFanMinLvlValue.Name = "lblFanMinLvlValue";
            lblFanMinLvlValue.Size = new Size(77, 20);
            lblFanMinLvlValue.TabIndex = 8;
            lblFanMinLvlValue.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFanStartLvlValue
            //
            lblFanStartLvlValue.AutoSize = true;
            lblFanStartLvlValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFanStartLvlValue.Dock = DockStyle.Fill;
            lblFanStartLvlValue.Font = new Font("Verdana", 8F);
            lblFanStartLvlValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFanStartLvlValue.Location = new Point(108, 68);
            lblFanStartLvlValue.Name = "lblFanStartLvlValue";
            lblFanStartLvlValue.Size = new Size(77, 20);
            lblFanStartLvlValue.TabIndex = 9;
            lblFanStartLvlValue.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblFanMaxLvlValue
            //
            lblFanMaxLvlValue.AutoSize = true;
            lblFanMaxLvlValue.BackColor = Color.FromArgb(255, 255, 255);
            lblFanMaxLvlValue.Dock = DockStyle.Fill;
            lblFanMaxLvlValue.Font = new Font("Verdana", 8F);
            lblFanMaxLvlValue.ForeColor = Color.FromArgb(75, 75, 75);
            lblFanMaxLvlValue.Location = new Point(108, 88);
            lblFanMaxLvlValue.Name = "lblFanMaxLvlValue";
            lblFanMaxLvlValue.Size = new Size(77, 20);
            lblFanMaxLvlValue.TabIndex = 10;
            lblFanMaxLvlValue.TextAlign = ContentAlignment.MiddleLeft;
            //
            // ActiveCoolingSummary
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpActiveCooling);
            Name = "ActiveCoolingSummary";
            Size = new Size(194, 133);
            grpActiveCooling.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
