namespace MultiOne.Forms.Commands.CommandsControl
{
    partial class CommandsLightControl
    {
        private System.ComponentModel.IContainer components = null;
        private LordeMex.ZentevikGroupBox lightControlGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private LordeMex.ZentevikButton lampOnButton;
        private LordeMex.ZentevikTrackBar lightLevelSlider;
        private LordeMex.ZentevikButton lampOffButton;
        private LordeMex.ZentevikButton ActualLevelButton;
        private LordeMex.ZentevikButton downButton;
        private LordeMex.ZentevikButton upButton;
        private LordeMex.ZentevikButton maxButton;
        private LordeMex.ZentevikButton minButton;
        private LordeMex.ZentevikTextBox lightLevelTextBox;
        private LordeMex.ZentevikCheckBox chkSync;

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

        private void InitializeComponent()
        {
            this.lightControlGroupBox = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lampOnButton = new LordeMex.ZentevikButton();
            this.lightLevelSlider = new LordeMex.ZentevikTrackBar();
            this.lampOffButton = new LordeMex.ZentevikButton();
            this.ActualLevelButton = new LordeMex.ZentevikButton();
            this.downButton = new LordeMex.ZentevikButton();
            this.upButton = new LordeMex.ZentevikButton();
            this.maxButton = new LordeMex.ZentevikButton();
            this.minButton = new LordeMex.ZentevikButton();
            this.lightLevelTextBox = new LordeMex.ZentevikTextBox();
            this.chkSync = new LordeMex.ZentevikCheckBox();
            this.lightControlGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lightControlGroupBox
            // 
            this.lightControlGroupBox.AutoSize = true;
            this.lightControlGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lightControlGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.lightControlGroupBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lightControlGroupBox.Location = new System.Drawing.Point(0, 0);
            this.lightControlGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.lightControlGroupBox.Name = "lightControlGroupBox";
            this.lightControlGroupBox.Size = new System.Drawing.Size(580, 130);
            this.lightControlGroupBox.TabIndex = 1;
            this.lightControlGroupBox.TabStop = false;
            this.lightControlGroupBox.Text = "Light control";
            this.lightControlGroupBox.WidgetStatus = LordeMex.BorderStatus.Active;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 8;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.Controls.Add(this.lampOnButton, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lightLevelSlider, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lampOffButton, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.ActualLevelButton, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.downButton, 5, 2);
            this.tableLayoutPanel2.Controls.Add(this.upButton, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.maxButton, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.minButton, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.lightLevelTextBox, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkSync, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(569, 95);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lampOnButton
            // 
            this.lampOnButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.lampOnButton.BorderColor = System.Drawing.Color.Transparent;
            this.lampOnButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lampOnButton.FocusRectangleEnabled = true;
            this.lampOnButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lampOnButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.lampOnButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.lampOnButton.ImageBorderEnabled = true;
            this.lampOnButton.ImageDropShadow = true;
            this.lampOnButton.ImageFocused = null;
            this.lampOnButton.ImageInactive = null;
            this.lampOnButton.ImageMouseOver = null;
            this.lampOnButton.ImageNormal = null;
            this.lampOnButton.ImagePressed = null;
            this.lampOnButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.lampOnButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.lampOnButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.lampOnButton.Location = new System.Drawing.Point(3, 68);
            this.lampOnButton.Name = "lampOnButton";
            this.lampOnButton.OffsetPressedContent = true;
            this.lampOnButton.Pressed = false;
            this.lampOnButton.Size = new System.Drawing.Size(79, 24);
            this.lampOnButton.StretchImage = false;
            this.lampOnButton.TabIndex = 1;
            this.lampOnButton.Text = "ON";
            this.lampOnButton.TextDropShadow = false;
            this.lampOnButton.UseVisualStyleBackColor = true;
            this.lampOnButton.Click += new System.EventHandler(this.LampOnButtonClick);
            // 
            // lightLevelSlider
            // 
            this.lightLevelSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel2.SetColumnSpan(this.lightLevelSlider, 6);
            this.lightLevelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightLevelSlider.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lightLevelSlider.InnerMaxValue = 254;
            this.lightLevelSlider.Location = new System.Drawing.Point(3, 3);
            this.lightLevelSlider.Maximum = 254;
            this.lightLevelSlider.Name = "lightLevelSlider";
            this.lightLevelSlider.Size = new System.Drawing.Size(469, 29);
            this.lightLevelSlider.TabIndex = 0;
            this.lightLevelSlider.ValueChangedEvent += new System.EventHandler(this.LightLevelSliderValueChanged);
            // 
            // lampOffButton
            // 
            this.lampOffButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.lampOffButton.BorderColor = System.Drawing.Color.Transparent;
            this.lampOffButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lampOffButton.FocusRectangleEnabled = true;
            this.lampOffButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lampOffButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.lampOffButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.lampOffButton.ImageBorderEnabled = true;
            this.lampOffButton.ImageDropShadow = true;
            this.lampOffButton.ImageFocused = null;
            this.lampOffButton.ImageInactive = null;
            this.lampOffButton.ImageMouseOver = null;
            this.lampOffButton.ImageNormal = null;
            this.lampOffButton.ImagePressed = null;
            this.lampOffButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.lampOffButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.lampOffButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.lampOffButton.Location = new System.Drawing.Point(88, 68);
            this.lampOffButton.Name = "lampOffButton";
            this.lampOffButton.OffsetPressedContent = true;
            this.lampOffButton.Pressed = false;
            this.lampOffButton.Size = new System.Drawing.Size(79, 24);
            this.lampOffButton.StretchImage = false;
            this.lampOffButton.TabIndex = 2;
            this.lampOffButton.Text = "OFF";
            this.lampOffButton.TextDropShadow = false;
            this.lampOffButton.UseVisualStyleBackColor = true;
            this.lampOffButton.Click += new System.EventHandler(this.LampOffButtonClick);
            // 
            // ActualLevelButton
            // 
            this.ActualLevelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.ActualLevelButton.BorderColor = System.Drawing.Color.Transparent;
            this.ActualLevelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActualLevelButton.FocusRectangleEnabled = true;
            this.ActualLevelButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActualLevelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.ActualLevelButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.ActualLevelButton.ImageBorderEnabled = true;
            this.ActualLevelButton.ImageDropShadow = true;
            this.ActualLevelButton.ImageFocused = null;
            this.ActualLevelButton.ImageInactive = null;
            this.ActualLevelButton.ImageMouseOver = null;
            this.ActualLevelButton.ImageNormal = null;
            this.ActualLevelButton.ImagePressed = null;
            this.ActualLevelButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.ActualLevelButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.ActualLevelButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.ActualLevelButton.Location = new System.Drawing.Point(173, 68);
            this.ActualLevelButton.Name = "ActualLevelButton";
            this.ActualLevelButton.OffsetPressedContent = true;
            this.ActualLevelButton.Pressed = false;
            this.ActualLevelButton.Size = new System.Drawing.Size(79, 24);
            this.ActualLevelButton.StretchImage = false;
            this.ActualLevelButton.TabIndex = 12;
            this.ActualLevelButton.Text = "Actual level";
            this.ActualLevelButton.TextDropShadow = false;
            this.ActualLevelButton.UseVisualStyleBackColor = true;
            this.ActualLevelButton.Click += new System.EventHandler(this.ActualLevelButtonClick);
            // 
            // downButton
            // 
            this.downButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.downButton.BorderColor = System.Drawing.Color.Transparent;
            this.downButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downButton.FocusRectangleEnabled = true;
            this.downButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.downButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.downButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.downButton.ImageBorderEnabled = true;
            this.downButton.ImageDropShadow = true;
            this.downButton.ImageFocused = null;
            this.downButton.ImageInactive = null;
            this.downButton.ImageMouseOver = null;
            this.downButton.ImageNormal = null;
            this.downButton.ImagePressed = null;
            this.downButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.downButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.downButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.downButton.Location = new System.Drawing.Point(393, 68);
            this.downButton.Name = "downButton";
            this.downButton.OffsetPressedContent = true;
            this.downButton.Pressed = false;
            this.downButton.Size = new System.Drawing.Size(79, 24);
            this.downButton.StretchImage = false;
            this.downButton.TabIndex = 7;
            this.downButton.Text = "Down";
            this.downButton.TextDropShadow = false;
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler(this.DownButtonClick);
            // 
            // upButton
            // 
            this.upButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.upButton.BorderColor = System.Drawing.Color.Transparent;
            this.upButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upButton.FocusRectangleEnabled = true;
            this.upButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.upButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.upButton.ImageBorderEnabled = true;
            this.upButton.ImageDropShadow = true;
            this.upButton.ImageFocused = null;
            this.upButton.ImageInactive = null;
            this.upButton.ImageMouseOver = null;
            this.upButton.ImageNormal = null;
            this.upButton.ImagePressed = null;
            this.upButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.upButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.upButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.upButton.Location = new System.Drawing.Point(393, 38);
            this.upButton.Name = "upButton";
            this.upButton.OffsetPressedContent = true;
            this.upButton.Pressed = false;
            this.upButton.Size = new System.Drawing.Size(79, 24);
            this.upButton.StretchImage = false;
            this.upButton.TabIndex = 5;
            this.upButton.Text = "Up";
            this.upButton.TextDropShadow = false;
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler(this.UpButtonClick);
            // 
            // maxButton
            // 
            this.maxButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.maxButton.BorderColor = System.Drawing.Color.Transparent;
            this.maxButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maxButton.FocusRectangleEnabled = true;
            this.maxButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.maxButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.maxButton.ImageBorderEnabled = true;
            this.maxButton.ImageDropShadow = true;
            this.maxButton.ImageFocused = null;
            this.maxButton.ImageInactive = null;
            this.maxButton.ImageMouseOver = null;
            this.maxButton.ImageNormal = null;
            this.maxButton.ImagePressed = null;
            this.maxButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.maxButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.maxButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.maxButton.Location = new System.Drawing.Point(308, 38);
            this.maxButton.Name = "maxButton";
            this.maxButton.OffsetPressedContent = true;
            this.maxButton.Pressed = false;
            this.maxButton.Size = new System.Drawing.Size(79, 24);
            this.maxButton.StretchImage = false;
            this.maxButton.TabIndex = 6;
            this.maxButton.Text = "Max";
            this.maxButton.TextDropShadow = false;
            this.maxButton.UseVisualStyleBackColor = true;
            this.maxButton.Click += new System.EventHandler(this.MaxButtonClick);
            // 
            // minButton
            // 
            this.minButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.minButton.BorderColor = System.Drawing.Color.Transparent;
            this.minButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.minButton.FocusRectangleEnabled = true;
            this.minButton.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(54)))), ((int)(((byte)(124)))));
            this.minButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.minButton.ImageBorderEnabled = true;
            this.minButton.ImageDropShadow = true;
            this.minButton.ImageFocused = null;
            this.minButton.ImageInactive = null;
            this.minButton.ImageMouseOver = null;
            this.minButton.ImageNormal = null;
            this.minButton.ImagePressed = null;
            this.minButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.minButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.minButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.minButton.Location = new System.Drawing.Point(308, 68);
            this.minButton.Name = "minButton";
            this.minButton.OffsetPressedContent = true;
            this.minButton.Pressed = false;
            this.minButton.Size = new System.Drawing.Size(79, 24);
            this.minButton.StretchImage = false;
            this.minButton.TabIndex = 8;
            this.minButton.Text = "Min";
            this.minButton.TextDropShadow = false;
            this.minButton.UseVisualStyleBackColor = true;
            this.minButton.Click += new System.EventHandler(this.MinButtonClick);
            // 
            // lightLevelTextBox
            // 
            this.lightLevelTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lightLevelTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lightLevelTextBox.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lightLevelTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lightLevelTextBox.Location = new System.Drawing.Point(480, 3);
            this.lightLevelTextBox.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.lightLevelTextBox.MaxLength = 3;
            this.lightLevelTextBox.Name = "lightLevelTextBox";
            this.lightLevelTextBox.Size = new System.Drawing.Size(79, 20);
            this.lightLevelTextBox.TabIndex = 4;
            this.lightLevelTextBox.Text = "0";
            this.lightLevelTextBox.WidgetStatus = LordeMex.BorderStatus.Active;
            this.lightLevelTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
            this.lightLevelTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.LightLevelTextBoxValidating);
            // 
            // chkSync
            // 
            this.chkSync.Checked = true;
            this.chkSync.ChildTag = null;
            this.tableLayoutPanel2.SetColumnSpan(this.chkSync, 3);
            this.chkSync.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSync.LabelText = "Synchronize actual level";
            this.chkSync.Location = new System.Drawing.Point(3, 38);
            this.chkSync.Name = "chkSync";
            this.chkSync.ParentTag = null;
            this.chkSync.Size = new System.Drawing.Size(249, 20);
            this.chkSync.TabIndex = 13;
            this.chkSync.WidgetStatus = LordeMex.BorderStatus.Active;
            this.chkSync.CheckChangedEvent += new System.EventHandler(this.SyncCheckChanged);
            // 
            // CommandsLightControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lightControlGroupBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CommandsLightControl";
            this.Size = new System.Drawing.Size(585, 133);
            this.lightControlGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
