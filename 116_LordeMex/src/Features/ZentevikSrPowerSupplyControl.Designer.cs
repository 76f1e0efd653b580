using System;
using System.Windows.Forms;

namespace LordeMex.Features
{
    partial class ZentevikSrPowerSupplyControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDynamicItems = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnable = new LordeMex.ZentevikCheckBox();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpDynamicItems, 0, 2);
            this.tlpMain.Controls.Add(this.chkEnable, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(609, 101);
            this.tlpMain.TabIndex = 3;
            // 
            // tlpDynamicItems
            // 
            this.tlpDynamicItems.AutoSize = true;
            this.tlpDynamicItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpDynamicItems.ColumnCount = 1;
            this.tlpDynamicItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDynamicItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDynamicItems.Location = new System.Drawing.Point(0, 32);
            this.tlpDynamicItems.Margin = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.tlpDynamicItems.Name = "tlpDynamicItems";
            this.tlpDynamicItems.RowCount = 1;
            this.tlpDynamicItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDynamicItems.Size = new System.Drawing.Size(607, 1);
            this.tlpDynamicItems.TabIndex = 0;
            // 
            // chkEnable
            // 
            this.chkEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEnable.Checked = false;
            this.chkEnable.ChildTag = null;
            this.chkEnable.Font = new System.Drawing.Font("Verdana", 8F);
            this.chkEnable.LabelText = "Enable";
            this.chkEnable.Location = new System.Drawing.Point(3, 7);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.ParentTag = null;
            this.chkEnable.Size = new System.Drawing.Size(75, 20);
            this.chkEnable.TabIndex = 1;
            this.chkEnable.Tag = "";
            this.chkEnable.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.chkEnable.CheckChangedEvent += new System.EventHandler(this.EnabledCheckBoxCheckChangedEvent);
            // 
            // ZentevikSrPowerSupplyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpMain);
            this.Name = "ZentevikSrPowerSupplyControl";
            this.Size = new System.Drawing.Size(609, 101);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public TableLayoutPanel tlpMain;
        private ZentevikCheckBox chkEnable;
        public TableLayoutPanel tlpDynamicItems;
    }
}
