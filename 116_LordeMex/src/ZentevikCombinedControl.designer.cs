namespace LordeMex;

using System.Windows.Forms;

partial class ZentevikCombinedControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tlpControlMain;
    private System.Windows.Forms.TableLayoutPanel tlpUnits;
    private ZentevikLabel lblItem;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        tlpControlMain = new TableLayoutPanel();
        tlpUnits = new TableLayoutPanel();
        lblItem = new ZentevikLabel();
        tlpControlMain.SuspendLayout();
        SuspendLayout();
        // 
        // tlpControlMain
        // 
        tlpControlMain.AutoSize = true;
        tlpControlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tlpControlMain.ColumnCount = 3;
        tlpControlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 249F));
        tlpControlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 236F));
        tlpControlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tlpControlMain.Controls.Add(tlpUnits, 2, 0);
        tlpControlMain.Controls.Add(lblItem, 0, 0);
        tlpControlMain.Dock = DockStyle.Fill;
        tlpControlMain.Location = new System.Drawing.Point(0, 0);
        tlpControlMain.MinimumSize = new System.Drawing.Size(700, 20);
        tlpControlMain.Name = "tlpControlMain";
        tlpControlMain.RowCount = 1;
        tlpControlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
        tlpControlMain.Size = new System.Drawing.Size(700, 27);
        tlpControlMain.TabIndex = 0;
        // 
        // tlpUnits
        // 
        tlpUnits.AutoSize = true;
        tlpUnits.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tlpUnits.ColumnCount = 1;
        tlpUnits.ColumnStyles.Add(new ColumnStyle());
        tlpUnits.Dock = DockStyle.Fill;
        tlpUnits.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
        tlpUnits.Location = new System.Drawing.Point(488, 3);
        tlpUnits.Name = "tlpUnits";
        tlpUnits.RowCount = 1;
        tlpUnits.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tlpUnits.Size = new System.Drawing.Size(209, 21);
        tlpUnits.TabIndex = 0;
        // 
        // lblItem
        // 
        lblItem.AutoSize = true;
        lblItem.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        lblItem.Dock = DockStyle.Fill;
        lblItem.Font = new System.Drawing.Font("Verdana", 8F);
        lblItem.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
        lblItem.Location = new System.Drawing.Point(3, 0);
        lblItem.Margin = new Padding(3, 0, 0, 0);
        lblItem.Name = "lblItem";
        lblItem.Size = new System.Drawing.Size(246, 27);
        lblItem.TabIndex = 1;
        lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // ZentevikCombinedControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(tlpControlMain);
        Margin = new Padding(0);
        Name = "ZentevikCombinedControl";
        Size = new System.Drawing.Size(700, 27);
        tlpControlMain.ResumeLayout(false);
        tlpControlMain.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
