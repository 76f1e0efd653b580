/*
 * Lets the user choose either a start time or a delay in milliseconds for a ScheduleItem, and
 * writes each choice straight into that item. Initialize binds the item and loads its values into
 * the inputs. After that, the radio button and value-change handlers keep UseStartTime, StartTime
 * and TimeOut in step with the inputs. The value handlers use the item without a null check, so
 * Initialize must come before any input changes.
 */
using System;
using System.Windows.Forms;
using LordeMex;
using Scheduler;

namespace MultiOne.Scheduler
{
    public class TimingSelectControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanel1;
        private ZentevikRadioButton startTimeRadioBtn;
        private ZentevikRadioButton timeOutRadioBtn;
        private ZentevikLabel label1;
        private ZentevikLabel label2;
        private DateTimePicker startTimeInputBox;
        private NumericUpDown timeOutInputBox;
        private ScheduleItem _selectedItem;
        private ZentevikGroupBox zentevikGroupBox1;

        public TimingSelectControl()
        {
            InitializeComponent();
            startTimeRadioBtn.Checked = true;
            startTimeRadioBtn.Checked = false;
        }

        public void Initialize(ScheduleItem item)
        {
            CheckDisposedStatus();
            _selectedItem = item;
            // A stored start time is loaded only when it is set, with DateTime.MinValue treated as
            // unset. Otherwise, when UseStartTime is on, the picker's current value is copied into
            // the item. In that case, and when the delay option is selected, the delay box is
            // loaded from TimeOut.
            if (_selectedItem.UseStartTime && _selectedItem.StartTime != DateTime.MinValue)
            {
                startTimeInputBox.Value = _selectedItem.StartTime;
            }
            else
            {
                if (_selectedItem.UseStartTime)
                {
                    _selectedItem.StartTime = startTimeInputBox.Value;
                }
                // A TimeOut below 0 or above the box's maximum of 100000 makes this assignment
                // throw ArgumentOutOfRangeException.
                timeOutInputBox.Value = _selectedItem.TimeOut;
            }
            startTimeRadioBtn.Checked = _selectedItem.UseStartTime;
            timeOutRadioBtn.Checked = !_selectedItem.UseStartTime;
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        private void StartTimeRadioBtnCheckedChanged(object sender, EventArgs e)
        {
            // Exactly one input is enabled. Choosing start time also copies the shown picker value
            // into the item, so StartTime matches what the user sees.
            startTimeInputBox.Enabled = startTimeRadioBtn.Checked;
            timeOutInputBox.Enabled = !startTimeRadioBtn.Checked;
            if (_selectedItem != null)
            {
                _selectedItem.UseStartTime = startTimeRadioBtn.Checked;
                if (startTimeRadioBtn.Checked)
                {
                    _selectedItem.StartTime = startTimeInputBox.Value;
                }
            }
        }

        private void StartTimeInputBoxValueChanged(object sender, EventArgs e)
        {
            _selectedItem.StartTime = startTimeInputBox.Value;
        }

        private void TimeOutInputBoxValueChanged(object sender, EventArgs e)
        {
            // The decimal value is cast to int. With no decimal places set, it is a whole number
            // from 0 to 100000.
            _selectedItem.TimeOut = (int) timeOutInputBox.Value;
        }

        private void timeOutInputBox_Enter(object sender, EventArgs e)
        {
            //Set focus of timeOutInput to select values.
            timeOutInputBox.Select(0, timeOutInputBox.ToString().Length);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.startTimeRadioBtn = new LordeMex.ZentevikRadioButton();
            this.timeOutRadioBtn = new LordeMex.ZentevikRadioButton();
            this.label1 = new LordeMex.ZentevikLabel();
            this.label2 = new LordeMex.ZentevikLabel();
            this.startTimeInputBox = new System.Windows.Forms.DateTimePicker();
            this.timeOutInputBox = new System.Windows.Forms.NumericUpDown();
            this.zentevikGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeOutInputBox)).BeginInit();
            this.zentevikGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.startTimeRadioBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.timeOutRadioBtn, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.startTimeInputBox, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.timeOutInputBox, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(224, 88);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.TabStop = true;
            // 
            // startTimeRadioBtn
            // 
            this.startTimeRadioBtn.AutoSize = true;
            this.startTimeRadioBtn.Checked = false;
            this.startTimeRadioBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startTimeRadioBtn.Font = new System.Drawing.Font("Verdana", 8F);
            this.startTimeRadioBtn.LabelText = null;
            this.startTimeRadioBtn.Location = new System.Drawing.Point(3, 3);
            this.startTimeRadioBtn.Name = "startTimeRadioBtn";
            this.startTimeRadioBtn.Size = new System.Drawing.Size(19, 29);
            this.startTimeRadioBtn.TabIndex = 0;
            this.startTimeRadioBtn.WidgetStatus = LordeMex.BorderStatus.Active;
            this.startTimeRadioBtn.CheckChangedEvent += new System.EventHandler(this.StartTimeRadioBtnCheckedChanged);
            // 
            // timeOutRadioBtn
            // 
            this.timeOutRadioBtn.AutoSize = true;
            this.timeOutRadioBtn.Checked = false;
            this.timeOutRadioBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeOutRadioBtn.Font = new System.Drawing.Font("Verdana", 8F);
            this.timeOutRadioBtn.LabelText = null;
            this.timeOutRadioBtn.Location = new System.Drawing.Point(3, 38);
            this.timeOutRadioBtn.Name = "timeOutRadioBtn";
            this.timeOutRadioBtn.Size = new System.Drawing.Size(19, 29);
            this.timeOutRadioBtn.TabIndex = 3;
            this.timeOutRadioBtn.WidgetStatus = LordeMex.BorderStatus.Active;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label1.Font = new System.Drawing.Font("Verdana", 8F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(28, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start time";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label2.Font = new System.Drawing.Font("Verdana", 8F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label2.Location = new System.Drawing.Point(28, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Delay (ms)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // startTimeInputBox
            // 
            this.startTimeInputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.startTimeInputBox.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.startTimeInputBox.Location = new System.Drawing.Point(151, 7);
            this.startTimeInputBox.Name = "startTimeInputBox";
            this.startTimeInputBox.ShowUpDown = true;
            this.startTimeInputBox.Size = new System.Drawing.Size(70, 20);
            this.startTimeInputBox.TabIndex = 2;
            this.startTimeInputBox.ValueChanged += new System.EventHandler(this.StartTimeInputBoxValueChanged);
            // 
            // timeOutInputBox
            // 
            this.timeOutInputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeOutInputBox.Location = new System.Drawing.Point(151, 42);
            this.timeOutInputBox.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.timeOutInputBox.Name = "timeOutInputBox";
            this.timeOutInputBox.Size = new System.Drawing.Size(70, 20);
            this.timeOutInputBox.TabIndex = 4;
            this.timeOutInputBox.ValueChanged += new System.EventHandler(this.TimeOutInputBoxValueChanged);
            this.timeOutInputBox.Enter += new System.EventHandler(this.timeOutInputBox_Enter);
            // 
            // zentevikGroupBox1
            // 
            this.zentevikGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.zentevikGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.zentevikGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.zentevikGroupBox1.Name = "zentevikGroupBox1";
            this.zentevikGroupBox1.Size = new System.Drawing.Size(230, 107);
            this.zentevikGroupBox1.TabIndex = 1;
            this.zentevikGroupBox1.TabStop = false;
            this.zentevikGroupBox1.WidgetStatus = LordeMex.BorderStatus.Active;
            // 
            // TimingSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zentevikGroupBox1);
            this.Name = "TimingSelectControl";
            this.Size = new System.Drawing.Size(230, 107);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeOutInputBox)).EndInit();
            this.zentevikGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
