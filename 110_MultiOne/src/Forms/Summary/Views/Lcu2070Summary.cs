/*
 * A WinForms summary panel that shows four colour-group settings from a view model as text inside
 * a group box. The constructor builds the controls, titles the box with the view model's readable
 * name, and then fills the value labels through InitValues.
 */
using System.Windows.Forms;
using FeatureLcu2070;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    internal class Lcu2070Summary : SummaryBase
    {
        private readonly Lcu2070ViewModel _viewModel;
        private ZentevikLabel lblRedGroupValue;
        private ZentevikLabel lblPurpleGroupValue;
        private ZentevikLabel lblGreenGroupValue;
        private ZentevikLabel lblYellowGroupValue;
        private ZentevikGroupBox grpLcu2070;

        public Lcu2070Summary(Lcu2070ViewModel viewModel)
            : base(viewModel)
        {
            // This must run before the fields below are used, because it creates the labels and
            // the group box.
            InitializeComponent();

            _viewModel = viewModel;
            this.grpLcu2070.Text = _viewModel.ReadableName;

            InitValues();
        }

        /// <summary>
        /// Initialize the summary values
        /// </summary>
        protected override sealed void InitValues()
        {
            lblRedGroupValue.Text = ConvertGroupToString(_viewModel.RedGroupSettings.Value);
            lblPurpleGroupValue.Text = ConvertGroupToString(_viewModel.PurpleGroupSettings.Value);
            lblGreenGroupValue.Text = ConvertGroupToString(_viewModel.GreenGroupSettings.Value);
            lblYellowGroupValue.Text = ConvertGroupToString(_viewModel.YellowGroupSettings.Value);
        }

        /// <summary>
        /// Group numbers 1 to 5 are formatted into the specific-group text, so 3 is passed to
        /// Lcu2070SpecificGroup. Any other number, including 0 or a negative one, returns the
        /// all-groups text.
        /// </summary>
        private static string ConvertGroupToString(int group)
        {
            switch (group)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    return string.Format(SummaryStrings.Lcu2070SpecificGroup, group);
                default:
                    return SummaryStrings.Lcu2070AllGroups;
            }
        }

        #region WinForms Designer

        /// <summary>
        /// In the table, row 0 is an 8-pixel spacer, rows 1 to 4 hold the name and value labels,
        /// and the last row takes the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRedGroupValue = new LordeMex.ZentevikLabel();
            this.lblPurpleGroupValue = new LordeMex.ZentevikLabel();
            this.lblGreenGroupValue = new LordeMex.ZentevikLabel();
            this.lblYellowGroupValue = new LordeMex.ZentevikLabel();
            this.grpLcu2070 = new LordeMex.ZentevikGroupBox();
            LordeMex.ZentevikLabel lblRedGroup = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblPurpleGroup = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblGreenGroup = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblYellowGroup = new LordeMex.ZentevikLabel();
            System.Windows.Forms.TableLayoutPanel tlpLcu2070 = new System.Windows.Forms.TableLayoutPanel();
            tlpLcu2070.SuspendLayout();
            this.grpLcu2070.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRedGroup
            // 
            lblRedGroup.AutoSize = true;
            lblRedGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblRedGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            lblRedGroup.Font = new System.Drawing.Font("Verdana", 8F);
            lblRedGroup.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblRedGroup.Location = new System.Drawing.Point(3, 8);
            lblRedGroup.Name = "lblRedGroup";
            lblRedGroup.Size = new System.Drawing.Size(84, 20);
            lblRedGroup.TabIndex = 0;
            lblRedGroup.Text = "Red:";
            lblRedGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurpleGroup
            // 
            lblPurpleGroup.AutoSize = true;
            lblPurpleGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblPurpleGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPurpleGroup.Font = new System.Drawing.Font("Verdana", 8F);
            lblPurpleGroup.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblPurpleGroup.Location = new System.Drawing.Point(3, 28);
            lblPurpleGroup.Name = "lblPurpleGroup";
            lblPurpleGroup.Size = new System.Drawing.Size(84, 20);
            lblPurpleGroup.TabIndex = 1;
            lblPurpleGroup.Text = "Purple:";
            lblPurpleGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGreenGroup
            // 
            lblGreenGroup.AutoSize = true;
            lblGreenGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGreenGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            lblGreenGroup.Font = new System.Drawing.Font("Verdana", 8F);
            lblGreenGroup.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGreenGroup.Location = new System.Drawing.Point(3, 48);
            lblGreenGroup.Name = "lblGreenGroup";
            lblGreenGroup.Size = new System.Drawing.Size(84, 20);
            lblGreenGroup.TabIndex = 15;
            lblGreenGroup.Text = "Green:";
            lblGreenGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYellowGroup
            // 
            lblYellowGroup.AutoSize = true;
            lblYellowGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblYellowGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            lblYellowGroup.Font = new System.Drawing.Font("Verdana", 8F);
            lblYellowGroup.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblYellowGroup.Location = new System.Drawing.Point(3, 68);
            lblYellowGroup.Name = "lblYellowGroup";
            lblYellowGroup.Size = new System.Drawing.Size(84, 20);
            lblYellowGroup.TabIndex = 16;
            lblYellowGroup.Text = "Yellow:";
            lblYellowGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpLcu2070
            // 
            tlpLcu2070.ColumnCount = 2;
            tlpLcu2070.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tlpLcu2070.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpLcu2070.Controls.Add(lblRedGroup, 0, 1);
            tlpLcu2070.Controls.Add(lblPurpleGroup, 0, 2);
            tlpLcu2070.Controls.Add(this.lblRedGroupValue, 1, 1);
            tlpLcu2070.Controls.Add(this.lblPurpleGroupValue, 1, 2);
            tlpLcu2070.Controls.Add(lblGreenGroup, 0, 3);
            tlpLcu2070.Controls.Add(lblYellowGroup, 0, 4);
            tlpLcu2070.Controls.Add(this.lblGreenGroupValue, 1, 3);
            tlpLcu2070.Controls.Add(this.lblYellowGroupValue, 1, 4);
            tlpLcu2070.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpLcu2070.Location = new System.Drawing.Point(3, 16);
            tlpLcu2070.Name = "tlpLcu2070";
            tlpLcu2070.RowCount = 6;
            tlpLcu2070.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            tlpLcu2070.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLcu2070.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLcu2070.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLcu2070.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLcu2070.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpLcu2070.Size = new System.Drawing.Size(274, 99);
            tlpLcu2070.TabIndex = 0;
            // 
            // lblRedGroupValue
            // 
            this.lblRedGroupValue.AutoSize = true;
            this.lblRedGroupValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRedGroupValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRedGroupValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRedGroupValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRedGroupValue.Location = new System.Drawing.Point(93, 8);
            this.lblRedGroupValue.Name = "lblRedGroupValue";
            this.lblRedGroupValue.Size = new System.Drawing.Size(178, 20);
            this.lblRedGroupValue.TabIndex = 6;
            this.lblRedGroupValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurpleGroupValue
            // 
            this.lblPurpleGroupValue.AutoSize = true;
            this.lblPurpleGroupValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblPurpleGroupValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPurpleGroupValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPurpleGroupValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblPurpleGroupValue.Location = new System.Drawing.Point(93, 28);
            this.lblPurpleGroupValue.Name = "lblPurpleGroupValue";
            this.lblPurpleGroupValue.Size = new System.Drawing.Size(178, 20);
            this.lblPurpleGroupValue.TabIndex = 7;
            this.lblPurpleGroupValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGreenGroupValue
            // 
            this.lblGreenGroupValue.AutoSize = true;
            this.lblGreenGroupValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblGreenGroupValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGreenGroupValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGreenGroupValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblGreenGroupValue.Location = new System.Drawing.Point(93, 48);
            this.lblGreenGroupValue.Name = "lblGreenGroupValue";
            this.lblGreenGroupValue.Size = new System.Drawing.Size(178, 20);
            this.lblGreenGroupValue.TabIndex = 19;
            this.lblGreenGroupValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYellowGroupValue
            // 
            this.lblYellowGroupValue.AutoSize = true;
            this.lblYellowGroupValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblYellowGroupValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblYellowGroupValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblYellowGroupValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblYellowGroupValue.Location = new System.Drawing.Point(93, 68);
            this.lblYellowGroupValue.Name = "lblYellowGroupValue";
            this.lblYellowGroupValue.Size = new System.Drawing.Size(178, 20);
            this.lblYellowGroupValue.TabIndex = 20;
            this.lblYellowGroupValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpLcu2070
            // 
            this.grpLcu2070.Controls.Add(tlpLcu2070);
            this.grpLcu2070.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLcu2070.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpLcu2070.Location = new System.Drawing.Point(0, 0);
            this.grpLcu2070.Name = "grpLcu2070";
            this.grpLcu2070.Size = new System.Drawing.Size(280, 118);
            this.grpLcu2070.TabIndex = 2;
            this.grpLcu2070.TabStop = false;
            this.grpLcu2070.Text = "LCU2070";
            this.grpLcu2070.WidgetStatus = LordeMex.BorderStatus.Transparent;
            // 
            // Lcu2070Summary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpLcu2070);
            this.Name = "Lcu2070Summary";
            this.Size = new System.Drawing.Size(280, 118);
            tlpLcu2070.ResumeLayout(false);
            tlpLcu2070.PerformLayout();
            this.grpLcu2070.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
