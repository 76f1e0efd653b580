namespace MultiOne.Forms.Commands.CommandsControl
{
    partial class CommandsDtrConfiguration
    {
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDTR1 = new LordeMex.ZentevikLabel();
            this.lblDTR2 = new LordeMex.ZentevikLabel();
            this.tbDtr0 = new LordeMex.ZentevikTextBox();
            this.tbDtr1 = new LordeMex.ZentevikTextBox();
            this.tbDtr2 = new LordeMex.ZentevikTextBox();
            this.lblDTR0 = new LordeMex.ZentevikLabel();
            this.btnDtr0Set = new LordeMex.ZentevikButton();
            this.btnDtr1Set = new LordeMex.ZentevikButton();
            this.btnDtr2Set = new LordeMex.ZentevikButton();
            this.btnDtr0Get = new LordeMex.ZentevikButton();
            this.btnDtr1Get = new LordeMex.ZentevikButton();
            this.btnDtr2Get = new LordeMex.ZentevikButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.6701F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.3299F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.Controls.Add(this.lblDTR1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDTR2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbDtr0, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbDtr1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbDtr2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDTR0, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDtr0Set, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDtr1Set, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDtr2Set, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnDtr0Get, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDtr1Get, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDtr2Get, 3, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.51515F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.48485F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(205, 95);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // lblDTR1
            //
            this.lblDTR1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDTR1.AutoSize = true;
            this.lblDTR1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDTR1.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDTR1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDTR1.Location = new System.Drawing.Point(3, 39);
            this.lblDTR1.Name = "lblDTR1";
            this.lblDTR1.Size = new System.Drawing.Size(43, 13);
            this.lblDTR1.TabIndex = 2;
            this.lblDTR1.Text = "DTR1:";
            this.lblDTR1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblDTR2
            //
            this.lblDTR2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDTR2.AutoSize = true;
            this.lblDTR2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDTR2.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDTR2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDTR2.Location = new System.Drawing.Point(3, 71);
            this.lblDTR2.Name = "lblDTR2";
            this.lblDTR2.Size = new System.Drawing.Size(43, 13);
            this.lblDTR2.TabIndex = 3;
            this.lblDTR2.Text = "DTR2:";
            this.lblDTR2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbDtr0
            //
            this.tbDtr0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbDtr0.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbDtr0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDtr0.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbDtr0.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.tbDtr0.Location = new System.Drawing.Point(55, 6);
            this.tbDtr0.MaxLength = 3;
            this.tbDtr0.Name = "tbDtr0";
            this.tbDtr0.Size = new System.Drawing.Size(34, 18);
            this.tbDtr0.TabIndex = 4;
            this.tbDtr0.Text = "0";
            this.tbDtr0.WidgetStatus = LordeMex.BorderStatus.FocusOut;
            this.tbDtr0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            this.tbDtr0.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxValidating);
            this.tbDtr0.Validated += new System.EventHandler(this.TextBoxValidated);
            //
            // tbDtr1
            //
            this.tbDtr1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbDtr1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbDtr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDtr1.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbDtr1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.tbDtr1.Location = new System.Drawing.Point(55, 36);
            this.tbDtr1.MaxLength = 3;
            this.tbDtr1.Name = "tbDtr1";
            this.tbDtr1.Size = new System.Drawing.Size(34, 18);
            this.tbDtr1.TabIndex = 5;
            this.tbDtr1.Text = "0";
            this.tbDtr1.WidgetStatus = LordeMex.BorderStatus.FocusOut;
            this.tbDtr1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            this.tbDtr1.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxValidating);
            this.tbDtr1.Validated += new System.EventHandler(this.TextBoxValidated);
            //
            // tbDtr2
            //
            this.tbDtr2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbDtr2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tbDtr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDtr2.Font = new System.Drawing.Font("Verdana", 8F);
            this.tbDtr2.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.tbDtr2.Location = new System.Drawing.Point(55, 68);
            this.tbDtr2.MaxLength = 3;
            this.tbDtr2.Name = "tbDtr2";
            this.tbDtr2.Size = new System.Drawing.Size(34, 18);
            this.tbDtr2.TabIndex = 6;
            this.tbDtr2.Text = "0";
            this.tbDtr2.WidgetStatus = LordeMex.BorderStatus.FocusOut;
            this.tbDtr2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            this.tbDtr2.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxValidating);
            this.tbDtr2.Validated += new System.EventHandler(this.TextBoxValidated);
            //
            // lblDTR0
            //
            this.lblDTR0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDTR0.AutoSize = true;
            this.lblDTR0.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDTR0.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblDTR0.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.lblDTR0.Location = new System.Drawing.Point(3, 9);
            this.lblDTR0.Name = "lblDTR0";
            this.lblDTR0.Size = new System.Drawing.Size(43, 13);
            this.lblDTR0.TabIndex = 1;
            this.lblDTR0.Text = "DTR0:";
            this.lblDTR0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnDtr0Set
            //
            this.btnDtr0Set.BorderColor = System.Drawing.Color.Transparent;
            this.btnDtr0Set.FocusRectangleEnabled = true;
            this.btnDtr0Set.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDtr0Set.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnDtr0Set.ImageBorderEnabled = true;
            this.btnDtr0Set.ImageDropShadow = true;
            this.btnDtr0Set.ImageFocused = null;
            this.btnDtr0Set.ImageInactive = null;
            this.btnDtr0Set.ImageMouseOver = null;
            this.btnDtr0Set.ImageNormal = null;
            this.btnDtr0Set.ImagePressed = null;
            this.btnDtr0Set.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDtr0Set.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDtr0Set.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDtr0Set.Location = new System.Drawing.Point(96, 3);
            this.btnDtr0Set.Name = "btnDtr0Set";
            this.btnDtr0Set.OffsetPressedContent = true;
            this.btnDtr0Set.Pressed = false;
            this.btnDtr0Set.Size = new System.Drawing.Size(41, 23);
            this.btnDtr0Set.StretchImage = false;
            this.btnDtr0Set.TabIndex = 7;
            this.btnDtr0Set.Text = "Set";
            this.btnDtr0Set.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtr0Set.TextDropShadow = false;
            this.btnDtr0Set.UseVisualStyleBackColor = true;
            this.btnDtr0Set.Click += new System.EventHandler(this.Dtr0SetButtonClicked);
            //
            // btnDtr1Set
            //
            this.btnDtr1Set.BorderColor = System.Drawing.Color.Transparent;
            this.btnDtr1Set.FocusRectangleEnabled = true;
            this.btnDtr1Set.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDtr1Set.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnDtr1Set.ImageBorderEnabled = true;
            this.btnDtr1Set.ImageDropShadow = true;
            this.btnDtr1Set.ImageFocused = null;
            this.btnDtr1Set.ImageInactive = null;
            this.btnDtr1Set.ImageMouseOver = null;
            this.btnDtr1Set.ImageNormal = null;
            this.btnDtr1Set.ImagePressed = null;
            this.btnDtr1Set.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDtr1Set.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDtr1Set.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDtr1Set.Location = new System.Drawing.Point(96, 34);
            this.btnDtr1Set.Name = "btnDtr1Set";
            this.btnDtr1Set.OffsetPressedContent = true;
            this.btnDtr1Set.Pressed = false;
            this.btnDtr1Set.Size = new System.Drawing.Size(41, 23);
            this.btnDtr1Set.StretchImage = false;
            this.btnDtr1Set.TabIndex = 8;
            this.btnDtr1Set.Text = "Set";
            this.btnDtr1Set.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtr1Set.TextDropShadow = false;
            this.btnDtr1Set.UseVisualStyleBackColor = true;
            this.btnDtr1Set.Click += new System.EventHandler(this.Dtr1SetButtonClicked);
            //
            // btnDtr2Set
            //
            this.btnDtr2Set.BorderColor = System.Drawing.Color.Transparent;
            this.btnDtr2Set.FocusRectangleEnabled = true;
            this.btnDtr2Set.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDtr2Set.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnDtr2Set.ImageBorderEnabled = true;
            this.btnDtr2Set.ImageDropShadow = true;
            this.btnDtr2Set.ImageFocused = null;
            this.btnDtr2Set.ImageInactive = null;
            this.btnDtr2Set.ImageMouseOver = null;
            this.btnDtr2Set.ImageNormal = null;
            this.btnDtr2Set.ImagePressed = null;
            this.btnDtr2Set.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDtr2Set.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDtr2Set.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDtr2Set.Location = new System.Drawing.Point(96, 63);
            this.btnDtr2Set.Name = "btnDtr2Set";
            this.btnDtr2Set.OffsetPressedContent = true;
            this.btnDtr2Set.Pressed = false;
            this.btnDtr2Set.Size = new System.Drawing.Size(41, 23);
            this.btnDtr2Set.StretchImage = false;
            this.btnDtr2Set.TabIndex = 9;
            this.btnDtr2Set.Text = "Set\r\n";
            this.btnDtr2Set.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtr2Set.TextDropShadow = false;
            this.btnDtr2Set.UseVisualStyleBackColor = true;
            this.btnDtr2Set.Click += new System.EventHandler(this.Dtr2SetButtonClicked);
            //
            // btnDtr0Get
            //
            this.btnDtr0Get.BorderColor = System.Drawing.Color.Transparent;
            this.btnDtr0Get.FocusRectangleEnabled = true;
            this.btnDtr0Get.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDtr0Get.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnDtr0Get.ImageBorderEnabled = true;
            this.btnDtr0Get.ImageDropShadow = true;
            this.btnDtr0Get.ImageFocused = null;
            this.btnDtr0Get.ImageInactive = null;
            this.btnDtr0Get.ImageMouseOver = null;
            this.btnDtr0Get.ImageNormal = null;
            this.btnDtr0Get.ImagePressed = null;
            this.btnDtr0Get.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDtr0Get.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDtr0Get.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDtr0Get.Location = new System.Drawing.Point(144, 3);
            this.btnDtr0Get.Name = "btnDtr0Get";
            this.btnDtr0Get.OffsetPressedContent = true;
            this.btnDtr0Get.Pressed = false;
            this.btnDtr0Get.Size = new System.Drawing.Size(40, 23);
            this.btnDtr0Get.StretchImage = false;
            this.btnDtr0Get.TabIndex = 10;
            this.btnDtr0Get.Text = "Get";
            this.btnDtr0Get.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtr0Get.TextDropShadow = false;
            this.btnDtr0Get.UseVisualStyleBackColor = true;
            this.btnDtr0Get.Click += new System.EventHandler(this.Dtr0GetButtonClicked);
            //
            // btnDtr1Get
            //
            this.btnDtr1Get.BorderColor = System.Drawing.Color.Transparent;
            this.btnDtr1Get.FocusRectangleEnabled = true;
            this.btnDtr1Get.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDtr1Get.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnDtr1Get.ImageBorderEnabled = true;
            this.btnDtr1Get.ImageDropShadow = true;
            this.btnDtr1Get.ImageFocused = null;
            this.btnDtr1Get.ImageInactive = null;
            this.btnDtr1Get.ImageMouseOver = null;
            this.btnDtr1Get.ImageNormal = null;
            this.btnDtr1Get.ImagePressed = null;
            this.btnDtr1Get.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDtr1Get.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDtr1Get.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDtr1Get.Location = new System.Drawing.Point(144, 34);
            this.btnDtr1Get.Name = "btnDtr1Get";
            this.btnDtr1Get.OffsetPressedContent = true;
            this.btnDtr1Get.Pressed = false;
            this.btnDtr1Get.Size = new System.Drawing.Size(40, 23);
            this.btnDtr1Get.StretchImage = false;
            this.btnDtr1Get.TabIndex = 11;
            this.btnDtr1Get.Text = "Get";
            this.btnDtr1Get.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtr1Get.TextDropShadow = false;
            this.btnDtr1Get.UseVisualStyleBackColor = true;
            this.btnDtr1Get.Click += new System.EventHandler(this.Dtr1GetButtonClicked);
            //
            // btnDtr2Get
            //
            this.btnDtr2Get.BorderColor = System.Drawing.Color.Transparent;
            this.btnDtr2Get.FocusRectangleEnabled = true;
            this.btnDtr2Get.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnDtr2Get.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnDtr2Get.ImageBorderEnabled = true;
            this.btnDtr2Get.ImageDropShadow = true;
            this.btnDtr2Get.ImageFocused = null;
            this.btnDtr2Get.ImageInactive = null;
            this.btnDtr2Get.ImageMouseOver = null;
            this.btnDtr2Get.ImageNormal = null;
            this.btnDtr2Get.ImagePressed = null;
            this.btnDtr2Get.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnDtr2Get.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnDtr2Get.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnDtr2Get.Location = new System.Drawing.Point(144, 63);
            this.btnDtr2Get.Name = "btnDtr2Get";
            this.btnDtr2Get.OffsetPressedContent = true;
            this.btnDtr2Get.Pressed = false;
            this.btnDtr2Get.Size = new System.Drawing.Size(40, 23);
            this.btnDtr2Get.StretchImage = false;
            this.btnDtr2Get.TabIndex = 12;
            this.btnDtr2Get.Text = "Get";
            this.btnDtr2Get.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtr2Get.TextDropShadow = false;
            this.btnDtr2Get.UseVisualStyleBackColor = true;
            this.btnDtr2Get.Click += new System.EventHandler(this.Dtr2GetButtonClicked);
            //
            // CommandsDtrConfiguration
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CommandsDtrConfiguration";
            this.Size = new System.Drawing.Size(211, 102);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikLabel lblDTR0;
        private LordeMex.ZentevikLabel lblDTR1;
        private LordeMex.ZentevikLabel lblDTR2;
        private LordeMex.ZentevikTextBox tbDtr0;
        private LordeMex.ZentevikTextBox tbDtr1;
        private LordeMex.ZentevikTextBox tbDtr2;
        private LordeMex.ZentevikButton btnDtr0Set;
        private LordeMex.ZentevikButton btnDtr1Set;
        private LordeMex.ZentevikButton btnDtr2Set;
        private LordeMex.ZentevikButton btnDtr0Get;
        private LordeMex.ZentevikButton btnDtr1Get;
        private LordeMex.ZentevikButton btnDtr2Get;
    }
}
