using System.Collections.Generic;
using FeatureAocDualChannel;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    internal class AocDualChannelSummary : SummaryBase
    {
        private const int MINIMUM_HEIGHT = 65;
        private const int CHANNEL_HEIGHT = 20;
        private readonly AocDualChannelViewModel _viewModel;
        private readonly List<ZentevikLabel> _labels;
        private readonly List<ZentevikLabel> _values;

        private ZentevikGroupBox AocDcGroupBox1;
        private System.Windows.Forms.TableLayoutPanel AocDctableLayoutPanel;
        private ZentevikLabel lblChannel1Value;
        private ZentevikLabel lblChannel1Label;
        private ZentevikLabel lblChannel2Label;
        private ZentevikLabel lblChannel2Value;

        internal AocDualChannelSummary(AocDualChannelViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            
            ViewType = SummaryViewType.RowLayout;
            AocDcGroupBox1.Text = _viewModel.ReadableName;
            _labels = new List<ZentevikLabel> { lblChannel1Label, lblChannel2Label };
            _values = new List<ZentevikLabel> { lblChannel1Value, lblChannel2Value };
            InitValues();
        }
        
        private int WidgetHeight { get; set; }

        protected sealed override void InitValues()
        {
            WidgetHeight = MINIMUM_HEIGHT + CHANNEL_HEIGHT * _viewModel.NumberOfActiveChannels.Value;
            for (var index = 0; index < _viewModel.Currents.Parameters.Count; index++)
            {
                _labels[index].Visible = true;
                _values[index].Text = string.Format("{0} {1}", _viewModel.Currents.Parameters[index].Channel.Value, SummaryStrings.MilliAmpere);
            }
            Height = WidgetHeight;
        }

        private void InitializeComponent()
        {
            this.AocDcGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.AocDctableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblChannel2Label = new LordeMex.ZentevikLabel();
            this.lblChannel1Label = new LordeMex.ZentevikLabel();
            this.lblChannel1Value = new LordeMex.ZentevikLabel();
            this.lblChannel2Value = new LordeMex.ZentevikLabel();
            this.AocDcGroupBox1.SuspendLayout();
            this.AocDctableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AocDcGroupBox1
            // 
            this.AocDcGroupBox1.Controls.Add(this.AocDctableLayoutPanel);
            this.AocDcGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AocDcGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.AocDcGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.AocDcGroupBox1.Name = "AocDcGroupBox1";
            this.AocDcGroupBox1.Size = new System.Drawing.Size(255, 70);
            this.AocDcGroupBox1.TabIndex = 0;
            this.AocDcGroupBox1.TabStop = false;
            this.AocDcGroupBox1.Text = "AOC D-Ch";
            this.AocDcGroupBox1.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // AocDctableLayoutPanel
            // 
            this.AocDctableLayoutPanel.ColumnCount = 2;
            this.AocDctableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.AocDctableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AocDctableLayoutPanel.Controls.Add(this.lblChannel2Label, 0, 1);
            this.AocDctableLayoutPanel.Controls.Add(this.lblChannel1Label, 0, 0);
            this.AocDctableLayoutPanel.Controls.Add(this.lblChannel1Value, 1, 0);
            this.AocDctableLayoutPanel.Controls.Add(this.lblChannel2Value, 1, 1);
            this.AocDctableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AocDctableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.AocDctableLayoutPanel.Name = "AocDctableLayoutPanel";
            this.AocDctableLayoutPanel.RowCount = 2;
            this.AocDctableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.14815F));
            this.AocDctableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.85185F));
            this.AocDctableLayoutPanel.Size = new System.Drawing.Size(249, 51);
            this.AocDctableLayoutPanel.TabIndex = 0;
            // 
            // lblChannel2Label
            // 
            this.lblChannel2Label.AutoSize = true;
            this.lblChannel2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel2Label.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel2Label.Location = new System.Drawing.Point(3, 24);
            this.lblChannel2Label.Name = "lblChannel2Label";
            this.lblChannel2Label.Size = new System.Drawing.Size(70, 13);
            this.lblChannel2Label.TabIndex = 6;
            this.lblChannel2Label.Text = "Channel 2:";
            this.lblChannel2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannel1Label
            // 
            this.lblChannel1Label.AutoSize = true;
            this.lblChannel1Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel1Label.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel1Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel1Label.Location = new System.Drawing.Point(3, 0);
            this.lblChannel1Label.Name = "lblChannel1Label";
            this.lblChannel1Label.Size = new System.Drawing.Size(70, 13);
            this.lblChannel1Label.TabIndex = 5;
            this.lblChannel1Label.Text = "Channel 1:";
            this.lblChannel1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannel1Value
            // 
            this.lblChannel1Value.AutoSize = true;
            this.lblChannel1Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel1Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel1Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel1Value.Location = new System.Drawing.Point(183, 0);
            this.lblChannel1Value.Name = "lblChannel1Value";
            this.lblChannel1Value.Size = new System.Drawing.Size(51, 13);
            this.lblChannel1Value.TabIndex = 11;
            this.lblChannel1Value.Text = "150 mA";
            this.lblChannel1Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannel2Value
            // 
            this.lblChannel2Value.AutoSize = true;
            this.lblChannel2Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblChannel2Value.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblChannel2Value.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblChannel2Value.Location = new System.Drawing.Point(183, 24);
            this.lblChannel2Value.Name = "lblChannel2Value";
            this.lblChannel2Value.Size = new System.Drawing.Size(51, 13);
            this.lblChannel2Value.TabIndex = 12;
            this.lblChannel2Value.Text = "150 mA";
            this.lblChannel2Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AocDualChannelSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AocDcGroupBox1);
            this.Name = "AocDualChannelSummary";
            this.Size = new System.Drawing.Size(255, 70);
            this.AocDcGroupBox1.ResumeLayout(false);
            this.AocDctableLayoutPanel.ResumeLayout(false);
            this.AocDctableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
