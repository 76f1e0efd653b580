using System.Windows.Forms;

namespace MultiOne.Forms.Summary.Views
{
    partial class Lcu2071Summary
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRedSceneValue = new LordeMex.ZentevikLabel();
            this.lblPurpleSceneValue = new LordeMex.ZentevikLabel();
            this.lblGreenSceneValue = new LordeMex.ZentevikLabel();
            this.lblYellowSceneValue = new LordeMex.ZentevikLabel();
            this.grpLcu2071 = new LordeMex.ZentevikGroupBox();
            LordeMex.ZentevikLabel lblRedScene = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblPurpleScene = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblGreenScene = new LordeMex.ZentevikLabel();
            LordeMex.ZentevikLabel lblYellowScene = new LordeMex.ZentevikLabel();
            TableLayoutPanel tlpLcu2071 = new TableLayoutPanel();
            tlpLcu2071.SuspendLayout();
            grpLcu2071.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRedScene
            // 
            lblRedScene.AutoSize = true;
            lblRedScene.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblRedScene.Dock = DockStyle.Fill;
            lblRedScene.Font = new System.Drawing.Font("Verdana", 8F);
            lblRedScene.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblRedScene.Location = new System.Drawing.Point(3, 8);
            lblRedScene.Name = "lblRedScene";
            lblRedScene.Size = new System.Drawing.Size(84, 20);
            lblRedScene.TabIndex = 0;
            lblRedScene.Text = "Red:";
            lblRedScene.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurpleScene
            // 
            lblPurpleScene.AutoSize = true;
            lblPurpleScene.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblPurpleScene.Dock = DockStyle.Fill;
            lblPurpleScene.Font = new System.Drawing.Font("Verdana", 8F);
            lblPurpleScene.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblPurpleScene.Location = new System.Drawing.Point(3, 28);
            lblPurpleScene.Name = "lblPurpleScene";
            lblPurpleScene.Size = new System.Drawing.Size(84, 20);
            lblPurpleScene.TabIndex = 1;
            lblPurpleScene.Text = "Purple:";
            lblPurpleScene.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGreenScene
            // 
            lblGreenScene.AutoSize = true;
            lblGreenScene.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblGreenScene.Dock = DockStyle.Fill;
            lblGreenScene.Font = new System.Drawing.Font("Verdana", 8F);
            lblGreenScene.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblGreenScene.Location = new System.Drawing.Point(3, 48);
            lblGreenScene.Name = "lblGreenScene";
            lblGreenScene.Size = new System.Drawing.Size(84, 20);
            lblGreenScene.TabIndex = 15;
            lblGreenScene.Text = "Green:";
            lblGreenScene.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYellowScene
            // 
            lblYellowScene.AutoSize = true;
            lblYellowScene.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            lblYellowScene.Dock = DockStyle.Fill;
            lblYellowScene.Font = new System.Drawing.Font("Verdana", 8F);
            lblYellowScene.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            lblYellowScene.Location = new System.Drawing.Point(3, 68);
            lblYellowScene.Name = "lblYellowScene";
            lblYellowScene.Size = new System.Drawing.Size(84, 20);
            lblYellowScene.TabIndex = 16;
            lblYellowScene.Text = "Yellow:";
            lblYellowScene.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpLcu2071
            // 
            tlpLcu2071.ColumnCount = 2;
            tlpLcu2071.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tlpLcu2071.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpLcu2071.Controls.Add(lblRedScene, 0, 1);
            tlpLcu2071.Controls.Add(lblPurpleScene, 0, 2);
            tlpLcu2071.Controls.Add(this.lblRedSceneValue, 1, 1);
            tlpLcu2071.Controls.Add(this.lblPurpleSceneValue, 1, 2);
            tlpLcu2071.Controls.Add(lblGreenScene, 0, 3);
            tlpLcu2071.Controls.Add(lblYellowScene, 0, 4);
            tlpLcu2071.Controls.Add(this.lblGreenSceneValue, 1, 3);
            tlpLcu2071.Controls.Add(this.lblYellowSceneValue, 1, 4);
            tlpLcu2071.Dock = DockStyle.Fill;
            tlpLcu2071.Location = new System.Drawing.Point(3, 16);
            tlpLcu2071.Name = "tlpLcu2071";
            tlpLcu2071.RowCount = 6;
            tlpLcu2071.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tlpLcu2071.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpLcu2071.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpLcu2071.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpLcu2071.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpLcu2071.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLcu2071.Size = new System.Drawing.Size(274, 99);
            tlpLcu2071.TabIndex = 0;
            // 
            // lblRedSceneValue
            // 
            this.lblRedSceneValue.AutoSize = true;
            this.lblRedSceneValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblRedSceneValue.Dock = DockStyle.Fill;
            this.lblRedSceneValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblRedSceneValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblRedSceneValue.Location = new System.Drawing.Point(93, 8);
            this.lblRedSceneValue.Name = "lblRedSceneValue";
            this.lblRedSceneValue.Size = new System.Drawing.Size(178, 20);
            this.lblRedSceneValue.TabIndex = 6;
            this.lblRedSceneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurpleSceneValue
            // 
            this.lblPurpleSceneValue.AutoSize = true;
            this.lblPurpleSceneValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblPurpleSceneValue.Dock = DockStyle.Fill;
            this.lblPurpleSceneValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblPurpleSceneValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblPurpleSceneValue.Location = new System.Drawing.Point(93, 28);
            this.lblPurpleSceneValue.Name = "lblPurpleSceneValue";
            this.lblPurpleSceneValue.Size = new System.Drawing.Size(178, 20);
            this.lblPurpleSceneValue.TabIndex = 7;
            this.lblPurpleSceneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGreenSceneValue
            // 
            this.lblGreenSceneValue.AutoSize = true;
            this.lblGreenSceneValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblGreenSceneValue.Dock = DockStyle.Fill;
            this.lblGreenSceneValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblGreenSceneValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblGreenSceneValue.Location = new System.Drawing.Point(93, 48);
            this.lblGreenSceneValue.Name = "lblGreenSceneValue";
            this.lblGreenSceneValue.Size = new System.Drawing.Size(178, 20);
            this.lblGreenSceneValue.TabIndex = 19;
            this.lblGreenSceneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYellowSceneValue
            // 
            this.lblYellowSceneValue.AutoSize = true;
            this.lblYellowSceneValue.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblYellowSceneValue.Dock = DockStyle.Fill;
            this.lblYellowSceneValue.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblYellowSceneValue.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblYellowSceneValue.Location = new System.Drawing.Point(93, 68);
            this.lblYellowSceneValue.Name = "lblYellowSceneValue";
            this.lblYellowSceneValue.Size = new System.Drawing.Size(178, 20);
            this.lblYellowSceneValue.TabIndex = 20;
            this.lblYellowSceneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpLcu2071
            // 
            grpLcu2071.Controls.Add(tlpLcu2071);
            grpLcu2071.Dock = DockStyle.Fill;
            grpLcu2071.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            grpLcu2071.Location = new System.Drawing.Point(0, 0);
            grpLcu2071.Name = "grpLcu2071";
            grpLcu2071.Size = new System.Drawing.Size(280, 118);
            grpLcu2071.TabIndex = 3;
            grpLcu2071.TabStop = false;
            grpLcu2071.Text = "LCU2071";
            grpLcu2071.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // Lcu2071Summary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(grpLcu2071);
            this.Name = "Lcu2071Summary";
            this.Size = new System.Drawing.Size(280, 118);
            tlpLcu2071.ResumeLayout(false);
            tlpLcu2071.PerformLayout();
            grpLcu2071.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LordeMex.ZentevikLabel lblRedSceneValue;
        private LordeMex.ZentevikLabel lblPurpleSceneValue;
        private LordeMex.ZentevikLabel lblGreenSceneValue;
        private LordeMex.ZentevikLabel lblYellowSceneValue;
        private LordeMex.ZentevikGroupBox grpLcu2071;
    }
}
