namespace MultiOne.Forms.Commands.CommandsControl
{
    partial class CommandsControlDevice
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.zentevikGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRest = new LordeMex.ZentevikButton();
            this.btnInhibit = new LordeMex.ZentevikButton();
            this.btnReLight = new LordeMex.ZentevikButton();
            this.btnStartFT = new LordeMex.ZentevikButton();
            this.btnStartDT = new LordeMex.ZentevikButton();
            this.btnStopTest = new LordeMex.ZentevikButton();
            this.zentevikGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zentevikGroupBox1
            // 
            this.zentevikGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.zentevikGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.zentevikGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.zentevikGroupBox1.Name = "zentevikGroupBox1";
            this.zentevikGroupBox1.Size = new System.Drawing.Size(607, 111);
            this.zentevikGroupBox1.TabIndex = 0;
            this.zentevikGroupBox1.TabStop = false;
            this.zentevikGroupBox1.Text = "Control Device";
            this.zentevikGroupBox1.WidgetStatus = LordeMex.BorderStatus.Enabled;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.btnRest, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnInhibit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnReLight, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnStartFT, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnStartDT, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnStopTest, 2, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(39, 28);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(450, 68);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnRest
            // 
            this.btnRest.BorderColor = System.Drawing.Color.Transparent;
            this.btnRest.FocusRectangleEnabled = true;
            this.btnRest.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnRest.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnRest.ImageBorderEnabled = true;
            this.btnRest.ImageDropShadow = true;
            this.btnRest.ImageFocused = ((System.Drawing.Image)(null));
            this.btnRest.ImageInactive = ((System.Drawing.Image)(null));
            this.btnRest.ImageMouseOver = ((System.Drawing.Image)(null));
            this.btnRest.ImageNormal = ((System.Drawing.Image)(null));
            this.btnRest.ImagePressed = ((System.Drawing.Image)(null));
            this.btnRest.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnRest.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnRest.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnRest.Location = new System.Drawing.Point(3, 3);
            this.btnRest.Name = "btnRest";
            this.btnRest.OffsetPressedContent = true;
            this.btnRest.Pressed = false;
            this.btnRest.Size = new System.Drawing.Size(120, 23);
            this.btnRest.StretchImage = false;
            this.btnRest.TabIndex = 0;
            this.btnRest.Text = "REST";
            this.btnRest.TextDropShadow = false;
            this.btnRest.UseVisualStyleBackColor = true;
            this.btnRest.Click += new System.EventHandler(this.RestButtonClick);
            // 
            // btnInhibit
            // 
            this.btnInhibit.BorderColor = System.Drawing.Color.Transparent;
            this.btnInhibit.FocusRectangleEnabled = true;
            this.btnInhibit.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnInhibit.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnInhibit.ImageBorderEnabled = true;
            this.btnInhibit.ImageDropShadow = true;
            this.btnInhibit.ImageFocused = ((System.Drawing.Image)(null));
            this.btnInhibit.ImageInactive = ((System.Drawing.Image)(null));
            this.btnInhibit.ImageMouseOver = ((System.Drawing.Image)(null));
            this.btnInhibit.ImageNormal = ((System.Drawing.Image)(null));
            this.btnInhibit.ImagePressed = ((System.Drawing.Image)(null));
            this.btnInhibit.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnInhibit.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnInhibit.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnInhibit.Location = new System.Drawing.Point(153, 3);
            this.btnInhibit.Name = "btnInhibit";
            this.btnInhibit.OffsetPressedContent = true;
            this.btnInhibit.Pressed = false;
            this.btnInhibit.Size = new System.Drawing.Size(120, 23);
            this.btnInhibit.StretchImage = false;
            this.btnInhibit.TabIndex = 1;
            this.btnInhibit.Text = "INHIBIT";
            this.btnInhibit.TextDropShadow = false;
            this.btnInhibit.UseVisualStyleBackColor = true;
            this.btnInhibit.Click += new System.EventHandler(this.InhibitButtonClick);
            // 
            // btnReLight
            // 
            this.btnReLight.BorderColor = System.Drawing.Color.Transparent;
            this.btnReLight.FocusRectangleEnabled = true;
            this.btnReLight.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnReLight.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnReLight.ImageBorderEnabled = true;
            this.btnReLight.ImageDropShadow = true;
            this.btnReLight.ImageFocused = ((System.Drawing.Image)(null));
            this.btnReLight.ImageInactive = ((System.Drawing.Image)(null));
            this.btnReLight.ImageMouseOver = ((System.Drawing.Image)(null));
            this.btnReLight.ImageNormal = ((System.Drawing.Image)(null));
            this.btnReLight.ImagePressed = ((System.Drawing.Image)(null));
            this.btnReLight.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnReLight.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnReLight.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnReLight.Location = new System.Drawing.Point(303, 3);
            this.btnReLight.Name = "btnReLight";
            this.btnReLight.OffsetPressedContent = true;
            this.btnReLight.Pressed = false;
            this.btnReLight.Size = new System.Drawing.Size(120, 23);
            this.btnReLight.StretchImage = false;
            this.btnReLight.TabIndex = 2;
            this.btnReLight.Text = "RE-LIGHT";
            this.btnReLight.TextDropShadow = false;
            this.btnReLight.UseVisualStyleBackColor = true;
            this.btnReLight.Click += new System.EventHandler(this.ReLightButtonClick);
            // 
            // btnStartFT
            // 
            this.btnStartFT.BorderColor = System.Drawing.Color.Transparent;
            this.btnStartFT.FocusRectangleEnabled = true;
            this.btnStartFT.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnStartFT.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnStartFT.ImageBorderEnabled = true;
            this.btnStartFT.ImageDropShadow = true;
            this.btnStartFT.ImageFocused = ((System.Drawing.Image)(null));
            this.btnStartFT.ImageInactive = ((System.Drawing.Image)(null));
            this.btnStartFT.ImageMouseOver = ((System.Drawing.Image)(null));
            this.btnStartFT.ImageNormal = ((System.Drawing.Image)(null));
            this.btnStartFT.ImagePressed = ((System.Drawing.Image)(null));
            this.btnStartFT.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnStartFT.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnStartFT.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnStartFT.Location = new System.Drawing.Point(3, 37);
            this.btnStartFT.Name = "btnStartFT";
            this.btnStartFT.OffsetPressedContent = true;
            this.btnStartFT.Pressed = false;
            this.btnStartFT.Size = new System.Drawing.Size(120, 23);
            this.btnStartFT.StretchImage = false;
            this.btnStartFT.TabIndex = 3;
            this.btnStartFT.Text = "START FT";
            this.btnStartFT.TextDropShadow = false;
            this.btnStartFT.UseVisualStyleBackColor = true;
            this.btnStartFT.Click += new System.EventHandler(this.StartFunctionTestButtonClick);
            // 
            // btnStartDT
            // 
            this.btnStartDT.BorderColor = System.Drawing.Color.Transparent;
            this.btnStartDT.FocusRectangleEnabled = true;
            this.btnStartDT.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnStartDT.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnStartDT.ImageBorderEnabled = true;
            this.btnStartDT.ImageDropShadow = true;
            this.btnStartDT.ImageFocused = ((System.Drawing.Image)(null));
            this.btnStartDT.ImageInactive = ((System.Drawing.Image)(null));
            this.btnStartDT.ImageMouseOver = ((System.Drawing.Image)(null));
            this.btnStartDT.ImageNormal = ((System.Drawing.Image)(null));
            this.btnStartDT.ImagePressed = ((System.Drawing.Image)(null));
            this.btnStartDT.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnStartDT.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnStartDT.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnStartDT.Location = new System.Drawing.Point(153, 37);
            this.btnStartDT.Name = "btnStartDT";
            this.btnStartDT.OffsetPressedContent = true;
            this.btnStartDT.Pressed = false;
            this.btnStartDT.Size = new System.Drawing.Size(120, 23);
            this.btnStartDT.StretchImage = false;
            this.btnStartDT.TabIndex = 4;
            this.btnStartDT.Text = "START DT";
            this.btnStartDT.TextDropShadow = false;
            this.btnStartDT.UseVisualStyleBackColor = true;
            this.btnStartDT.Click += new System.EventHandler(this.StartDurationTestButtonClick);
            // 
            // btnStopTest
            // 
            this.btnStopTest.BorderColor = System.Drawing.Color.Transparent;
            this.btnStopTest.FocusRectangleEnabled = true;
            this.btnStopTest.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnStopTest.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.btnStopTest.ImageBorderEnabled = true;
            this.btnStopTest.ImageDropShadow = true;
            this.btnStopTest.ImageFocused = ((System.Drawing.Image)(null));
            this.btnStopTest.ImageInactive = ((System.Drawing.Image)(null));
            this.btnStopTest.ImageMouseOver = ((System.Drawing.Image)(null));
            this.btnStopTest.ImageNormal = ((System.Drawing.Image)(null));
            this.btnStopTest.ImagePressed = ((System.Drawing.Image)(null));
            this.btnStopTest.InnerBorderColor = System.Drawing.Color.LightGray;
            this.btnStopTest.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.btnStopTest.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.btnStopTest.Location = new System.Drawing.Point(303, 37);
            this.btnStopTest.Name = "btnStopTest";
            this.btnStopTest.OffsetPressedContent = true;
            this.btnStopTest.Pressed = false;
            this.btnStopTest.Size = new System.Drawing.Size(120, 23);
            this.btnStopTest.StretchImage = false;
            this.btnStopTest.TabIndex = 5;
            this.btnStopTest.Text = "STOP TEST";
            this.btnStopTest.TextDropShadow = false;
            this.btnStopTest.UseVisualStyleBackColor = true;
            this.btnStopTest.Click += new System.EventHandler(this.StopTestButtonClick);
            // 
            // CommandsControlDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.zentevikGroupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CommandsControlDevice";
            this.Size = new System.Drawing.Size(607, 111);
            this.zentevikGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LordeMex.ZentevikGroupBox zentevikGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikButton btnRest;
        private LordeMex.ZentevikButton btnInhibit;
        private LordeMex.ZentevikButton btnReLight;
        private LordeMex.ZentevikButton btnStartFT;
        private LordeMex.ZentevikButton btnStartDT;
        private LordeMex.ZentevikButton btnStopTest;


    }
}
