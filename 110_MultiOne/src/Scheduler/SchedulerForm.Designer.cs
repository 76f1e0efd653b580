using Scheduler;


namespace MultiOne.Scheduler
{
    partial class SchedulerForm
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LordeMex.ZentevikDataGridView scheduleDataGridView;
        private LordeMex.ZentevikButton playButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private LordeMex.ZentevikButton upButton;
        private LordeMex.ZentevikButton downButton;
        private LordeMex.ZentevikButton addCmdButton;
        private LordeMex.ZentevikButton addForButton;
        private LordeMex.ZentevikButton removeButton;
        private LordeMex.ZentevikButton clearAllButton;
        private System.Windows.Forms.TableLayoutPanel selectedItemGroupBox;
        private TimingSelectControl timingSelectControl;
        private LordeMex.ZentevikButton addDCButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private LordeMex.ZentevikButton pauseButton;
        private LordeMex.ZentevikButton stopButton;
        private LordeMex.ZentevikGroupBox zentevikGroupBox1;
        private LordeMex.ZentevikGroupBox zentevikGroupBox2;
        private LordeMex.ZentevikGroupBox zentevikGroupBox3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResponseColumn;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager componentResources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.scheduleDataGridView = new LordeMex.ZentevikDataGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.zentevikGroupBox1 = new LordeMex.ZentevikGroupBox();
            this.addDCButton = new LordeMex.ZentevikButton();
            this.addCmdButton = new LordeMex.ZentevikButton();
            this.addForButton = new LordeMex.ZentevikButton();
            this.zentevikGroupBox2 = new LordeMex.ZentevikGroupBox();
            this.upButton = new LordeMex.ZentevikButton();
            this.downButton = new LordeMex.ZentevikButton();
            this.removeButton = new LordeMex.ZentevikButton();
            this.clearAllButton = new LordeMex.ZentevikButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.playButton = new LordeMex.ZentevikButton();
            this.pauseButton = new LordeMex.ZentevikButton();
            this.stopButton = new LordeMex.ZentevikButton();
            this.zentevikGroupBox3 = new LordeMex.ZentevikGroupBox();
            this.selectedItemGroupBox = new System.Windows.Forms.TableLayoutPanel();
            this.timingSelectControl = new TimingSelectControl();
            this.ItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResponseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleDataGridView)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.zentevikGroupBox1.SuspendLayout();
            this.zentevikGroupBox2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.zentevikGroupBox3.SuspendLayout();
            this.selectedItemGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.scheduleDataGridView, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.zentevikGroupBox3, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(735, 474);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // scheduleDataGridView
            // 
            this.scheduleDataGridView.AllowUserToAddRows = false;
            this.scheduleDataGridView.AllowUserToDeleteRows = false;
            this.scheduleDataGridView.AllowUserToResizeRows = false;
            this.scheduleDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.scheduleDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.scheduleDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.scheduleDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scheduleDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemColumn,
            this.ResponseColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.scheduleDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.scheduleDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduleDataGridView.GridColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.scheduleDataGridView.Location = new System.Drawing.Point(103, 3);
            this.scheduleDataGridView.MultiSelect = false;
            this.scheduleDataGridView.Name = "scheduleDataGridView";
            this.scheduleDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(125, 125, 125);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(204, 255, 0);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(25, 25, 25);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.scheduleDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.scheduleDataGridView.RowHeadersVisible = false;
            this.scheduleDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.scheduleDataGridView.RowTemplate.Height = 24;
            this.scheduleDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.scheduleDataGridView.Size = new System.Drawing.Size(311, 428);
            this.scheduleDataGridView.TabIndex = 0;
            this.scheduleDataGridView.WidgetStatus = LordeMex.BorderStatus.Normal;
            this.scheduleDataGridView.SelectionChanged += new System.EventHandler(this.ScheduleDataGridViewSelectionChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.zentevikGroupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.zentevikGroupBox2, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(94, 428);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // zentevikGroupBox1
            // 
            this.zentevikGroupBox1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.zentevikGroupBox1.Controls.Add(this.addDCButton);
            this.zentevikGroupBox1.Controls.Add(this.addCmdButton);
            this.zentevikGroupBox1.Controls.Add(this.addForButton);
            this.zentevikGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.zentevikGroupBox1.Name = "zentevikGroupBox1";
            this.zentevikGroupBox1.Size = new System.Drawing.Size(88, 208);
            this.zentevikGroupBox1.TabIndex = 6;
            this.zentevikGroupBox1.TabStop = false;
            this.zentevikGroupBox1.Text = "Add item";
            this.zentevikGroupBox1.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // addDCButton
            // 
            this.addDCButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.addDCButton.BorderColor = System.Drawing.Color.Transparent;
            this.addDCButton.FocusRectangleEnabled = true;
            this.addDCButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.addDCButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.addDCButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.addDCButton.ImageBorderEnabled = true;
            this.addDCButton.ImageDropShadow = true;
            this.addDCButton.ImageFocused = null;
            this.addDCButton.ImageInactive = null;
            this.addDCButton.ImageMouseOver = null;
            this.addDCButton.ImageNormal = null;
            this.addDCButton.ImagePressed = null;
            this.addDCButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.addDCButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.addDCButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.addDCButton.Location = new System.Drawing.Point(5, 77);
            this.addDCButton.Name = "addDCButton";
            this.addDCButton.OffsetPressedContent = true;
            this.addDCButton.Pressed = false;
            this.addDCButton.Size = new System.Drawing.Size(75, 23);
            this.addDCButton.StretchImage = false;
            this.addDCButton.TabIndex = 2;
            this.addDCButton.Text = "DC";
            this.addDCButton.TextDropShadow = false;
            this.addDCButton.UseVisualStyleBackColor = true;
            this.addDCButton.Click += new System.EventHandler(this.AddDcButtonClick);
            // 
            // addCmdButton
            // 
            this.addCmdButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.addCmdButton.BorderColor = System.Drawing.Color.Transparent;
            this.addCmdButton.FocusRectangleEnabled = true;
            this.addCmdButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.addCmdButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.addCmdButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.addCmdButton.ImageBorderEnabled = true;
            this.addCmdButton.ImageDropShadow = true;
            this.addCmdButton.ImageFocused = null;
            this.addCmdButton.ImageInactive = null;
            this.addCmdButton.ImageMouseOver = null;
            this.addCmdButton.ImageNormal = null;
            this.addCmdButton.ImagePressed = null;
            this.addCmdButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.addCmdButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.addCmdButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.addCmdButton.Location = new System.Drawing.Point(5, 19);
            this.addCmdButton.Name = "addCmdButton";
            this.addCmdButton.OffsetPressedContent = true;
            this.addCmdButton.Pressed = false;
            this.addCmdButton.Size = new System.Drawing.Size(75, 23);
            this.addCmdButton.StretchImage = false;
            this.addCmdButton.TabIndex = 0;
            this.addCmdButton.Text = "CMD";
            this.addCmdButton.TextDropShadow = false;
            this.addCmdButton.UseVisualStyleBackColor = true;
            this.addCmdButton.Click += new System.EventHandler(this.AddCmdButtonClick);
            // 
            // addForButton
            // 
            this.addForButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.addForButton.BorderColor = System.Drawing.Color.Transparent;
            this.addForButton.FocusRectangleEnabled = true;
            this.addForButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.addForButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.addForButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.addForButton.ImageBorderEnabled = true;
            this.addForButton.ImageDropShadow = true;
            this.addForButton.ImageFocused = null;
            this.addForButton.ImageInactive = null;
            this.addForButton.ImageMouseOver = null;
            this.addForButton.ImageNormal = null;
            this.addForButton.ImagePressed = null;
            this.addForButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.addForButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.addForButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.addForButton.Location = new System.Drawing.Point(5, 48);
            this.addForButton.Name = "addForButton";
            this.addForButton.OffsetPressedContent = true;
            this.addForButton.Pressed = false;
            this.addForButton.Size = new System.Drawing.Size(75, 23);
            this.addForButton.StretchImage = false;
            this.addForButton.TabIndex = 1;
            this.addForButton.Text = "FOR";
            this.addForButton.TextDropShadow = false;
            this.addForButton.UseVisualStyleBackColor = true;
            this.addForButton.Click += new System.EventHandler(this.AddForButtonClick);
            // 
            // zentevikGroupBox2
            // 
            this.zentevikGroupBox2.Controls.Add(this.upButton);
            this.zentevikGroupBox2.Controls.Add(this.downButton);
            this.zentevikGroupBox2.Controls.Add(this.removeButton);
            this.zentevikGroupBox2.Controls.Add(this.clearAllButton);
            this.zentevikGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox2.Location = new System.Drawing.Point(3, 217);
            this.zentevikGroupBox2.Name = "zentevikGroupBox2";
            this.zentevikGroupBox2.Size = new System.Drawing.Size(88, 208);
            this.zentevikGroupBox2.TabIndex = 7;
            this.zentevikGroupBox2.TabStop = false;
            this.zentevikGroupBox2.Text = "Selected";
            this.zentevikGroupBox2.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // upButton
            // 
            this.upButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.upButton.BorderColor = System.Drawing.Color.Transparent;
            this.upButton.Enabled = false;
            this.upButton.FocusRectangleEnabled = true;
            this.upButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.upButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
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
            this.upButton.Location = new System.Drawing.Point(5, 19);
            this.upButton.Name = "upButton";
            this.upButton.OffsetPressedContent = true;
            this.upButton.Pressed = false;
            this.upButton.Size = new System.Drawing.Size(75, 23);
            this.upButton.StretchImage = false;
            this.upButton.TabIndex = 0;
            this.upButton.Text = "Up";
            this.upButton.TextDropShadow = false;
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler(this.UpButtonClick);
            // 
            // downButton
            // 
            this.downButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.downButton.BorderColor = System.Drawing.Color.Transparent;
            this.downButton.Enabled = false;
            this.downButton.FocusRectangleEnabled = true;
            this.downButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.downButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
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
            this.downButton.Location = new System.Drawing.Point(5, 48);
            this.downButton.Name = "downButton";
            this.downButton.OffsetPressedContent = true;
            this.downButton.Pressed = false;
            this.downButton.Size = new System.Drawing.Size(75, 23);
            this.downButton.StretchImage = false;
            this.downButton.TabIndex = 1;
            this.downButton.Text = "Down";
            this.downButton.TextDropShadow = false;
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler(this.DownButtonClick);
            // 
            // removeButton
            // 
            this.removeButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.removeButton.BorderColor = System.Drawing.Color.Transparent;
            this.removeButton.Enabled = false;
            this.removeButton.FocusRectangleEnabled = true;
            this.removeButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.removeButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.removeButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.removeButton.ImageBorderEnabled = true;
            this.removeButton.ImageDropShadow = true;
            this.removeButton.ImageFocused = null;
            this.removeButton.ImageInactive = null;
            this.removeButton.ImageMouseOver = null;
            this.removeButton.ImageNormal = null;
            this.removeButton.ImagePressed = null;
            this.removeButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.removeButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.removeButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.removeButton.Location = new System.Drawing.Point(5, 77);
            this.removeButton.Name = "removeButton";
            this.removeButton.OffsetPressedContent = true;
            this.removeButton.Pressed = false;
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.StretchImage = false;
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "Delete";
            this.removeButton.TextDropShadow = false;
            this.removeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButtonClick);
            // 
            // clearAllButton
            // 
            this.clearAllButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.clearAllButton.BorderColor = System.Drawing.Color.Transparent;
            this.clearAllButton.Enabled = false;
            this.clearAllButton.FocusRectangleEnabled = true;
            this.clearAllButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.clearAllButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.clearAllButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.clearAllButton.ImageBorderEnabled = true;
            this.clearAllButton.ImageDropShadow = true;
            this.clearAllButton.ImageFocused = null;
            this.clearAllButton.ImageInactive = null;
            this.clearAllButton.ImageMouseOver = null;
            this.clearAllButton.ImageNormal = null;
            this.clearAllButton.ImagePressed = null;
            this.clearAllButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.clearAllButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.clearAllButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.clearAllButton.Location = new System.Drawing.Point(5, 106);
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.OffsetPressedContent = true;
            this.clearAllButton.Pressed = false;
            this.clearAllButton.Size = new System.Drawing.Size(75, 23);
            this.clearAllButton.StretchImage = false;
            this.clearAllButton.TabIndex = 4;
            this.clearAllButton.Text = "Clear All";
            this.clearAllButton.TextDropShadow = false;
            this.clearAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.clearAllButton.UseVisualStyleBackColor = true;
            this.clearAllButton.Click += new System.EventHandler(this.ClearAllButtonClick);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.Controls.Add(this.playButton, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.pauseButton, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.stopButton, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(103, 437);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(311, 34);
            this.tableLayoutPanel4.TabIndex = 4;
            // 
            // playButton
            // 
            this.playButton.BackColor = System.Drawing.Color.FromArgb(234, 236, 255);
            this.playButton.BorderColor = System.Drawing.Color.Transparent;
            this.playButton.FocusRectangleEnabled = true;
            this.playButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.playButton.ForeColor = System.Drawing.Color.FromArgb(32, 54, 124);
            this.playButton.ImageBorderColor = System.Drawing.Color.DarkBlue;
            this.playButton.ImageBorderEnabled = true;
            this.playButton.ImageDropShadow = true;
            this.playButton.ImageFocused = null;
            this.playButton.ImageInactive = null;
            this.playButton.ImageMouseOver = null;
            this.playButton.ImageNormal = null;
            this.playButton.ImagePressed = null;
            this.playButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.playButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.playButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.playButton.Location = new System.Drawing.Point(3, 3);
            this.playButton.Name = "playButton";
            this.playButton.OffsetPressedContent = true;
            this.playButton.Pressed = false;
            this.playButton.Size = new System.Drawing.Size(75, 23);
            this.playButton.StretchImage = false;
            this.playButton.TabIndex = 0;
            this.playButton.Text = "Play";
            this.playButton.TextDropShadow = false;
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.PlayButtonClick);
            // 
            // pauseButton
            // 
            this.pauseButton.BorderColor = System.Drawing.Color.Transparent;
            this.pauseButton.Enabled = false;
            this.pauseButton.FocusRectangleEnabled = true;
            this.pauseButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.pauseButton.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.pauseButton.ImageBorderEnabled = true;
            this.pauseButton.ImageDropShadow = true;
            this.pauseButton.ImageFocused = null;
            this.pauseButton.ImageInactive = null;
            this.pauseButton.ImageMouseOver = null;
            this.pauseButton.ImageNormal = null;
            this.pauseButton.ImagePressed = null;
            this.pauseButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.pauseButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.pauseButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.pauseButton.Location = new System.Drawing.Point(106, 3);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.OffsetPressedContent = true;
            this.pauseButton.Pressed = false;
            this.pauseButton.Size = new System.Drawing.Size(75, 23);
            this.pauseButton.StretchImage = false;
            this.pauseButton.TabIndex = 1;
            this.pauseButton.Text = "Pause";
            this.pauseButton.TextDropShadow = false;
            this.pauseButton.UseVisualStyleBackColor = true;
            this.pauseButton.Click += new System.EventHandler(this.PauseButtonClick);
            // 
            // stopButton
            // 
            this.stopButton.BorderColor = System.Drawing.Color.Transparent;
            this.stopButton.Enabled = false;
            this.stopButton.FocusRectangleEnabled = true;
            this.stopButton.Font = new System.Drawing.Font("Verdana", 8F);
            this.stopButton.ImageBorderColor = System.Drawing.Color.Chocolate;
            this.stopButton.ImageBorderEnabled = true;
            this.stopButton.ImageDropShadow = true;
            this.stopButton.ImageFocused = null;
            this.stopButton.ImageInactive = null;
            this.stopButton.ImageMouseOver = null;
            this.stopButton.ImageNormal = null;
            this.stopButton.ImagePressed = null;
            this.stopButton.InnerBorderColor = System.Drawing.Color.LightGray;
            this.stopButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.stopButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.stopButton.Location = new System.Drawing.Point(209, 3);
            this.stopButton.Name = "stopButton";
            this.stopButton.OffsetPressedContent = true;
            this.stopButton.Pressed = false;
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.StretchImage = false;
            this.stopButton.TabIndex = 2;
            this.stopButton.Text = "Stop";
            this.stopButton.TextDropShadow = false;
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.StopButtonClick);
            // 
            // zentevikGroupBox3
            // 
            this.zentevikGroupBox3.Controls.Add(this.selectedItemGroupBox);
            this.zentevikGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zentevikGroupBox3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.zentevikGroupBox3.Location = new System.Drawing.Point(420, 3);
            this.zentevikGroupBox3.Name = "zentevikGroupBox3";
            this.zentevikGroupBox3.Size = new System.Drawing.Size(312, 428);
            this.zentevikGroupBox3.TabIndex = 5;
            this.zentevikGroupBox3.TabStop = false;
            this.zentevikGroupBox3.Text = "Selected item";
            this.zentevikGroupBox3.WidgetStatus = LordeMex.BorderStatus.Normal;
            // 
            // selectedItemGroupBox
            // 
            this.selectedItemGroupBox.ColumnCount = 1;
            this.selectedItemGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.selectedItemGroupBox.Controls.Add(this.timingSelectControl, 0, 0);
            this.selectedItemGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedItemGroupBox.Location = new System.Drawing.Point(3, 16);
            this.selectedItemGroupBox.Name = "selectedItemGroupBox";
            this.selectedItemGroupBox.RowCount = 2;
            this.selectedItemGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.selectedItemGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.selectedItemGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.selectedItemGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.selectedItemGroupBox.Size = new System.Drawing.Size(306, 409);
            this.selectedItemGroupBox.TabIndex = 0;
            // 
            // timingSelectControl
            // 
            this.timingSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timingSelectControl.Enabled = false;
            this.timingSelectControl.Location = new System.Drawing.Point(3, 3);
            this.timingSelectControl.Name = "timingSelectControl";
            this.timingSelectControl.Size = new System.Drawing.Size(300, 97);
            this.timingSelectControl.TabIndex = 0;
            // 
            // ItemColumn
            // 
            this.ItemColumn.FillWeight = 149.2386F;
            this.ItemColumn.HeaderText = "Items";
            this.ItemColumn.Name = "ItemColumn";
            this.ItemColumn.ReadOnly = true;
            this.ItemColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ResponseColumn
            // 
            this.ResponseColumn.FillWeight = 50.76142F;
            this.ResponseColumn.HeaderText = "Response";
            this.ResponseColumn.MinimumWidth = 70;
            this.ResponseColumn.Name = "ResponseColumn";
            this.ResponseColumn.ReadOnly = true;
            this.ResponseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SchedulerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 474);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(componentResources.GetObject("$this.Icon")));
            this.Name = "SchedulerForm";
            this.Text = "Scheduler";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SchedulerFormFormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scheduleDataGridView)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.zentevikGroupBox1.ResumeLayout(false);
            this.zentevikGroupBox2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.zentevikGroupBox3.ResumeLayout(false);
            this.selectedItemGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
