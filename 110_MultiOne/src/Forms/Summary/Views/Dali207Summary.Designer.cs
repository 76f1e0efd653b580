namespace MultiOne.Forms.Summary.Views {
    partial class Dali207Summary {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.philipsGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.philipsLabel1 = new LordeMex.ZentevikLabel();
            this.philipsLabel2 = new LordeMex.ZentevikLabel();
            this.FadeTimePlaceHolder = new LordeMex.ZentevikLabel();
            this.DimmingCurvePlaceHolder = new LordeMex.ZentevikLabel();
            this.philipsGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // philipsGroupBox1
            // 
            this.philipsGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.philipsGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.philipsGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.philipsGroupBox1.Name = "philipsGroupBox1";
            this.philipsGroupBox1.Size = new System.Drawing.Size(274, 153);
            this.philipsGroupBox1.TabIndex = 1;
            this.philipsGroupBox1.TabStop = false;
            this.philipsGroupBox1.Text = "philipsGroupBox1";
            this.philipsGroupBox1.WidgetStatus = LordeMex.BorderStatus.DisplayOnly;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel1.Controls.Add(this.philipsLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.philipsLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.FadeTimePlaceHolder, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.DimmingCurvePlaceHolder, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(269, 60);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // philipsLabel1
            // 
            this.philipsLabel1.AutoSize = true;
            this.philipsLabel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.philipsLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            this.philipsLabel1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.philipsLabel1.Location = new System.Drawing.Point(3, 0);
            this.philipsLabel1.Name = "philipsLabel1";
            this.philipsLabel1.Size = new System.Drawing.Size(96, 13);
            this.philipsLabel1.TabIndex = 0;
            this.philipsLabel1.Text = "Fast Fade Time:";
            this.philipsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // philipsLabel2
            // 
            this.philipsLabel2.AutoSize = true;
            this.philipsLabel2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.philipsLabel2.Font = new System.Drawing.Font("Verdana", 8F);
            this.philipsLabel2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.philipsLabel2.Location = new System.Drawing.Point(3, 52);
            this.philipsLabel2.Name = "philipsLabel2";
            this.philipsLabel2.Size = new System.Drawing.Size(102, 13);
            this.philipsLabel2.TabIndex = 1;
            this.philipsLabel2.Text = "Dimming Curve:";
            this.philipsLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FadeTimePlaceHolder
            // 
            this.FadeTimePlaceHolder.AutoSize = true;
            this.FadeTimePlaceHolder.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.FadeTimePlaceHolder.Font = new System.Drawing.Font("Verdana", 8F);
            this.FadeTimePlaceHolder.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.FadeTimePlaceHolder.Location = new System.Drawing.Point(137, 0);
            this.FadeTimePlaceHolder.Name = "FadeTimePlaceHolder";
            this.FadeTimePlaceHolder.Size = new System.Drawing.Size(74, 13);
            this.FadeTimePlaceHolder.TabIndex = 2;
            this.FadeTimePlaceHolder.Text = "placeHolder";
            this.FadeTimePlaceHolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DimmingCurvePlaceHolder
            // 
            this.DimmingCurvePlaceHolder.AutoSize = true;
            this.DimmingCurvePlaceHolder.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.DimmingCurvePlaceHolder.Font = new System.Drawing.Font("Verdana", 8F);
            this.DimmingCurvePlaceHolder.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.DimmingCurvePlaceHolder.Location = new System.Drawing.Point(137, 52);
            this.DimmingCurvePlaceHolder.Name = "DimmingCurvePlaceHolder";
            this.DimmingCurvePlaceHolder.Size = new System.Drawing.Size(74, 13);
            this.DimmingCurvePlaceHolder.TabIndex = 3;
            this.DimmingCurvePlaceHolder.Text = "placeHolder";
            this.DimmingCurvePlaceHolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Dali207Summary
            // 
            this.Controls.Add(this.philipsGroupBox1);
            this.Name = "Dali207Summary";
            this.Size = new System.Drawing.Size(250, 70);
            this.philipsGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LordeMex.ZentevikGroupBox philipsGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikLabel philipsLabel1;
        private LordeMex.ZentevikLabel philipsLabel2;
        private LordeMex.ZentevikLabel FadeTimePlaceHolder;
        private LordeMex.ZentevikLabel DimmingCurvePlaceHolder;
    }
}
