using System.Windows.Forms;

namespace LordeMex.Features
{
    partial class ZentevikDtlLockControl: UserControl
    {
        ZentevikCheckBox enableCheckBoxDtlLock;
        ZentevikLabel noteLabel;
        ZentevikLabel warningLabel;
        TableLayoutPanel tableLayoutPanel1DtlLock;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikDtlLockControl));
            this.enableCheckBoxDtlLock = new ZentevikCheckBox();
            this.noteLabel = new ZentevikLabel();
            this.warningLabel = new ZentevikLabel();
            this.tableLayoutPanel1DtlLock = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1DtlLock.SuspendLayout();
            this.SuspendLayout();
            // 
            // enableCheckboxDtlLock
            // 
            this.enableCheckBoxDtlLock.Checked = false;
            this.enableCheckBoxDtlLock.ChildTag = null;
            this.enableCheckBoxDtlLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enableCheckBoxDtlLock.Font = new System.Drawing.Font("Verdana", 8F);
            this.enableCheckBoxDtlLock.LabelText = "Enable";
            this.enableCheckBoxDtlLock.Location = new System.Drawing.Point(3, 3);
            this.enableCheckBoxDtlLock.Name = "enableCheckBoxDtlLock";
            this.enableCheckBoxDtlLock.ParentTag = null;
            this.enableCheckBoxDtlLock.Size = new System.Drawing.Size(94, 26);
            this.enableCheckBoxDtlLock.TabIndex = 16;
            this.enableCheckBoxDtlLock.WidgetStatus = BorderStatus.Valid;
            this.enableCheckBoxDtlLock.CheckChangedEvent += new System.EventHandler(this.EnableCheckBoxCheckChangedEvent);
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1DtlLock.SetColumnSpan(this.warningLabel, 2);
            this.warningLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.warningLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.warningLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.warningLabel.Location = new System.Drawing.Point(3, 112);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(581, 40);
            this.warningLabel.TabIndex = 6;
            this.warningLabel.Text = resources.GetString("warningLabel.Text");
            this.warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel1DtlLock.SetColumnSpan(this.noteLabel, 2);
            this.noteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.noteLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.noteLabel.Location = new System.Drawing.Point(3, 72);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(581, 30);
            this.noteLabel.TabIndex = 6;
            this.noteLabel.Text = "Note: The settings of the Driver Temperature Limit must be configured in the DTL" +
    " tab.";
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1DtlLock
            // 
            this.tableLayoutPanel1DtlLock.ColumnCount = 2;
            this.tableLayoutPanel1DtlLock.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1DtlLock.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1DtlLock.Controls.Add(this.enableCheckBoxDtlLock, 0, 0);
            this.tableLayoutPanel1DtlLock.Controls.Add(this.noteLabel, 0, 2);
            this.tableLayoutPanel1DtlLock.Controls.Add(this.warningLabel, 0, 4);
            this.tableLayoutPanel1DtlLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1DtlLock.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1DtlLock.Name = "tableLayoutPanel1DtlLock";
            this.tableLayoutPanel1DtlLock.RowCount = 6;
            this.tableLayoutPanel1DtlLock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1DtlLock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1DtlLock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1DtlLock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1DtlLock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1DtlLock.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1DtlLock.Size = new System.Drawing.Size(587, 223);
            this.tableLayoutPanel1DtlLock.TabIndex = 3;
            // 
            // ZentevikDtlLockControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1DtlLock);
            this.Name = "ZentevikDtlLockControl";
            this.Size = new System.Drawing.Size(587, 223);
            this.tableLayoutPanel1DtlLock.ResumeLayout(false);
            this.tableLayoutPanel1DtlLock.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
