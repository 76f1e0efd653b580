/*
 * Keeps a newest-first log of device communication in a grid that can be docked. The grid is bound
 * to one shared DataTable. Two event sources feed it, and the application profile decides which
 * one adds rows. In the Expert profile, each raw message from the current communication layer's
 * collector becomes a row with a decoded command, a memory bank location and hex data. In any
 * other profile, each high-level feature read, write or reset event becomes one row. A hidden
 * Status column sets the row colours, and the table can be cleared from a context menu or exported
 * as semicolon-separated text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommLayerInterface;
using FeaturesHandler;
using DataHandler = FeaturesHandler.DataHandler;
using FileHandler;
using NetworkLayout;
using LordeMex;
using Utility;

namespace MultiOne.Forms
{
    public class Logging : ParentUserForm
    {
        /// <summary>
        /// These names are the DataTable column names and also the keys used to look up grid
        /// columns and row fields, so renaming one changes both.
        /// </summary>
        private const string COLNAME_TIMESTAMP = "Timestamp";
        private const string COLNAME_ADDRESS = "Address";
        private const string COLNAME_RESULT = "Result";
        private const string COLNAME_COMMAND = "Command";
        private const string COLNAME_DATA_LOCATION = "Data location";
        private const string COLNAME_DATA = "Data";
        private const string COLNAME_DESCRIPTION = "Description";
        private const string COLNAME_STATUS = "Status";
        /// <summary>
        /// The Clear menu item is created with this name, and ContextMenuStripItemClicked finds it
        /// by comparing names, not captions.
        /// </summary>
        private const string MENU_ITEM_CLEAR = "Clear";
        private const string TEXT_SUCCESS = "Success";
        private const string TEXT_FAILED = "Failed";
        private const string TEXT_READING = "Reading";
        private const string TEXT_WRITING = "Writing";
        private const string TEXT_RESETTING = "Resetting";
        private const string TEXT_READ_DATA_CONTAINER = "Read data container";
        private const string TEXT_WRITE_DATA_CONTAINER = "Write data container";
        /// <summary>
        /// These are the display texts that CommunicationResultToString gives for each Result
        /// value.
        /// </summary>
        private const string RESULT_COLLISION = "Collision";
        private const string RESULT_COMMUNICATION_LOST = "Communication lost";
        private const string RESULT_FAILED = "Failed";
        private const string RESULT_NO_DATA_AVAILABLE = "No response";
        private const string RESULT_RECEIVED = "Received";
        private const string RESULT_SENT = "Sent";
        private const string RESULT_SUCCESS = "Success";
        private const string RESULT_TIMEOUT = "Time-out";
        private const string RESULT_UNKNOWN = "Unknown";
        /// <summary>
        /// The limit is checked only on the Expert path, and each insert removes at most one row
        /// (the oldest). When the 5001st row arrives, the last row is dropped and the count returns
        /// to 5000.
        /// </summary>
        private const int MAX_LOGGING_MESSAGES = 5000;

        /// <summary>
        /// Rows are stored newest first: every new row is inserted at index 0. The bound grid, the
        /// cell formatting, the clear action and the CSV export all read this table.
        /// </summary>
        private readonly DataTable _messagesTable;
        /// <summary>
        /// This table is searched by GetCommand. It is fetched again on every communication mode
        /// change, so names come from the current layer.
        /// </summary>
        private global::CommLayerInterface.Commands _daliCommands;
        private LordeMex.ZentevikDataGridView loggingDataGridView;
        /// <summary>
        /// These colours are applied by LoggingDataGridViewOnCellFormatting to Warning rows and
        /// Failed rows.
        /// </summary>
        private readonly Color _warningColor = Color.FromArgb(255, 102, 0);
        private readonly Color _failedColor = Color.FromArgb(204, 0, 0);

        /// <summary>
        /// The constructor subscribes to three events: the layer collector, the static high-level
        /// logging event and the preferences mode change. Dispose must remove each of them.
        /// </summary>
        public Logging(FormData formData)
            : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, null, null)
        {
            _commManager.GetCurrentCommunicationLayer.Collector.Logging += MessageReceived;
            _daliCommands = _commManager.GetCurrentCommunicationLayer.GetCommands();
            InitializeComponent();

            _messagesTable = new DataTable();
            _messagesTable.Columns.Add(COLNAME_TIMESTAMP);
            _messagesTable.Columns.Add(COLNAME_ADDRESS);
            _messagesTable.Columns.Add(COLNAME_DESCRIPTION);
            _messagesTable.Columns.Add(COLNAME_RESULT);
            // The Status column is typed as the enum so that LoggingDataGridViewOnCellFormatting
            // can cast the stored value straight back. The other columns keep the default
            // DataColumn type.
            DataColumn statusColumn = new DataColumn(COLNAME_STATUS);
            statusColumn.DataType = typeof(LoggingItemStatus);
            _messagesTable.Columns.Add(statusColumn);

            loggingDataGridView.DataSource = _messagesTable;
            // The column is hidden so that Status only affects row colour. If the grid has no
            // column of that name, the hide step is skipped.
            if (loggingDataGridView.Columns[COLNAME_STATUS] != null)
            {
                loggingDataGridView.Columns[COLNAME_STATUS].Visible = false;
            }
            loggingDataGridView.CellFormatting += LoggingDataGridViewOnCellFormatting;

            loggingDataGridView.ContextMenuStrip = new ContextMenuStrip();
            loggingDataGridView.ContextMenuStrip.BackColor = ColorScheme.GeneralColors.BackgroundColor4;
            loggingDataGridView.ContextMenuStrip.ForeColor = ColorScheme.GeneralColors.TextColorBright;
            // The label's fourth argument is null and its fifth is its name. ItemClicked on the
            // strip is still raised for it.
            loggingDataGridView.ContextMenuStrip.Items.Add(new ToolStripLabel("Clear logging", null, false, null, MENU_ITEM_CLEAR));
            loggingDataGridView.ContextMenuStrip.Items[0].Width = 75;
            loggingDataGridView.ContextMenuStrip.Items[0].DisplayStyle = ToolStripItemDisplayStyle.Text;
            loggingDataGridView.ContextMenuStrip.ItemClicked += ContextMenuStripItemClicked;

            // The handler for this static event must be removed in Dispose, because otherwise the
            // static event keeps this form reachable after it closes.
            ParentUserForm.HighLevelLoggingEvent += HighLevelLoggingEventHandler;
            _preferences.CommunicationModeChanged += PreferencesOnCommunicationModeChanged;
        }

        /// <summary>
        /// The export starts with a header line of column names, then writes one line per row, in
        /// table order with newest first. All fields are joined by ";", including the hidden Status
        /// column, which is written as its enum name. A DBNull field becomes an empty field, so a
        /// row looks like "t;5;desc;Failed;Failed". An IOException while writing only shows a
        /// warning.
        /// </summary>
        public override void SaveToFile(bool saveAs)
        {
            CheckDisposedStatus();
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter = "Comma separated value (.csv)|*.csv";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    List<string> lines = new List<string>();
                    DataTable table = _messagesTable;
                    int columnCount = table.Columns.Count;

                    StringBuilder line = new StringBuilder();
                    for (int i = 0; i < columnCount; i++)
                    {
                        // StringBuilder.Append(object) uses DataColumn.ToString, which gives the
                        // column name for these columns because they have no expression.
                        line.Append(table.Columns[i]);
                        if (i < columnCount - 1)
                        {
                            line.Append(";");
                        }
                    }
                    lines.Add(line.ToString());

                    foreach (DataRow row in table.Rows)
                    {
                        line = new StringBuilder();
                        for (int i = 0; i < columnCount; i++)
                        {
                            if (!Convert.IsDBNull(row[i]))
                            {
                                line.Append(row[i]);
                            }
                            if (i < columnCount - 1)
                            {
                                line.Append(";");
                            }
                        }
                        lines.Add(line.ToString());
                    }

                    try
                    {
                        FileAccessor.WriteToFile(saveFileDialog.FileName, lines);
                    }
                    catch (IOException)
                    {
                        ZentevikMessageBox.Show(Strings.Erro_UnableToSaveLogging, Strings.WarningLabel);
                    }
                }
            }
        }

        /// <summary>
        /// The collector handler is removed only when a layer exists, because
        /// GetCurrentCommunicationLayer is checked for null first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_commManager.GetCurrentCommunicationLayer != null)
            {
                _commManager.GetCurrentCommunicationLayer.Collector.Logging -= MessageReceived;
            }
            loggingDataGridView.CellFormatting -= LoggingDataGridViewOnCellFormatting;
            ParentUserForm.HighLevelLoggingEvent -= HighLevelLoggingEventHandler;
            _preferences.CommunicationModeChanged -= PreferencesOnCommunicationModeChanged;
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps it attached only once to the current layer's
        /// collector, since removing a handler that is not attached does nothing. After that, the
        /// command table is refreshed and the log is emptied by passing Clear through ExecuteAction
        /// with this control.
        /// </summary>
        private void PreferencesOnCommunicationModeChanged(object sender, EventArgs eventArgs)
        {
            if (_commManager.GetCurrentCommunicationLayer != null)
            {
                _commManager.GetCurrentCommunicationLayer.Collector.Logging -= MessageReceived;
            }
            _commManager.GetCurrentCommunicationLayer.Collector.Logging += MessageReceived;
            _daliCommands = _commManager.GetCurrentCommunicationLayer.GetCommands();
            Utility.Threading.ExecuteAction(new Action(_messagesTable.Clear), this);
        }

        /// <summary>
        /// The status is read from the table row whose index equals the grid row index. Warning
        /// rows turn orange and Failed rows turn red, both with white text. Success and Unknown
        /// rows keep the default cell style.
        /// </summary>
        private void LoggingDataGridViewOnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            switch ((LoggingItemStatus)_messagesTable.Rows[e.RowIndex][COLNAME_STATUS])
            {
                case LoggingItemStatus.Warning:
                    e.CellStyle.BackColor = _warningColor;
                    e.CellStyle.ForeColor = Color.White;
                    break;
                case LoggingItemStatus.Failed:
                    e.CellStyle.BackColor = _failedColor;
                    e.CellStyle.ForeColor = Color.White;
                    break;
            }
        }

        private void ContextMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == MENU_ITEM_CLEAR)
            {
                _messagesTable.Clear();
            }
        }

        /// <summary>
        /// This handler logs only outside the Expert profile, so for any profile exactly one of the
        /// two handlers adds rows. ObjectDisposedException is ignored because the form can be
        /// disposed between the IsDisposed check and the call.
        /// </summary>
        private void HighLevelLoggingEventHandler(object sender, HighLevelLoggingEventArgs args)
        {
            if (ApplicationState.ApplicationType != ApplicationProfile.Expert && !IsDisposed)
            {
                try
                {
                    Utility.Threading.ExecuteAction(new Action(() => AddMessageToDataTableAdvanced(args)), this);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// This is the Expert-profile counterpart of HighLevelLoggingEventHandler and uses the same
        /// disposal guard.
        /// </summary>
        private void MessageReceived(CommunicationMessage message)
        {
            if (ApplicationState.ApplicationType == ApplicationProfile.Expert && !IsDisposed)
            {
                try
                {
                    Utility.Threading.ExecuteAction(new Action(() => AddMessageToDataTableExpert(message)), this);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// Events that arrive while the panel is hidden are dropped, not queued. For example,
        /// FeatureName "F", state Writing and FeatureSet "S" give the description "F: Writing S".
        /// This path has no row limit.
        /// </summary>
        private void AddMessageToDataTableAdvanced(HighLevelLoggingEventArgs args)
        {
            if (IsHidden || IsDisposed)
            {
                return;
            }

            string address = args.Addr.ToString();
            string action;
            switch (args.State)
            {
                case DataHandler.CommunicationState.Reading:
                    action = TEXT_READING;
                    break;
                case DataHandler.CommunicationState.Writing:
                    action = TEXT_WRITING;
                    break;
                case DataHandler.CommunicationState.Resetting:
                    action = TEXT_RESETTING;
                    break;
                // Any state other than Reading, Writing or Resetting is logged with the Writing
                // text.
                default:
                    action = TEXT_WRITING;
                    break;
            }
            string result = args.Succes ? TEXT_SUCCESS : TEXT_FAILED;
            string description = args.FeatureName + ": " + action + " " + args.FeatureSet;
            LoggingItemStatus status = args.Succes ? LoggingItemStatus.Success : LoggingItemStatus.Failed;

            DataRow row = _messagesTable.NewRow();
            // The values are placed in the constructor's column order: Timestamp, Address,
            // Description, Result, Status.
            row.ItemArray = new object[] { args.TimeStamp, address, description, result, status };
            _messagesTable.Rows.InsertAt(row, 0);

            // The grid scrolls to the top so the row just inserted at index 0 is visible. The
            // check avoids setting the scroll index when the grid shows no rows.
            if (!IsDisposed && loggingDataGridView.DisplayedRowCount(true) > 0)
            {
                Utility.Threading.ExecuteAction(new Action(() => loggingDataGridView.FirstDisplayedScrollingRowIndex = 0), this);
            }
        }

        /// <summary>
        /// KeepAlive messages are never logged. For memory bank read and write messages, the
        /// command column shows a data container text and the location is decoded. Every other
        /// message type gets its command name from the command table, with no location.
        /// </summary>
        private void AddMessageToDataTableExpert(CommunicationMessage message)
        {
            if (IsHidden || IsDisposed)
            {
                return;
            }
            if (message.Type == MessageType.KeepAlive)
            {
                return;
            }

            string command;
            string dataLocation;
            if (message.Type != MessageType.MemoryBankRead && message.Type != MessageType.MemoryBankWrite)
            {
                command = GetCommand(message);
                dataLocation = string.Empty;
            }
            else
            {
                command = message.IsReadMessage() ? TEXT_READ_DATA_CONTAINER : TEXT_WRITE_DATA_CONTAINER;
                dataLocation = GetMemoryBank(message);
            }

            string address = message.Node.Address.ToString();
            DataRow row = _messagesTable.NewRow();
            string result = CommunicationResultToString(message.Result);
            LoggingItemStatus status = CommunicationResultToStatus(message.Result);
            // BitConverter.ToString writes hyphenated hex, so bytes {0x01, 0xFF} become "01-FF".
            // Null data becomes an empty string, which the Join below leaves out.
            string data = message.Data != null ? BitConverter.ToString(message.Data) : string.Empty;
            // The values follow the column order set in the constructor: Timestamp, Address,
            // Description, Result, Status. Command, data location and data share the Description
            // field, the empty ones left out.
            string description = string.Join(" ", new[] { command, dataLocation, data }.Where(part => part.Length > 0));
            row.ItemArray = new object[] { message.TimeStamp, address, description, result, status };
            _messagesTable.Rows.InsertAt(row, 0);

            // The last row is the oldest because new rows are always inserted at index 0.
            if (_messagesTable.Rows.Count > MAX_LOGGING_MESSAGES)
            {
                _messagesTable.Rows.RemoveAt(_messagesTable.Rows.Count - 1);
            }

            if (!IsDisposed && loggingDataGridView.DisplayedRowCount(true) > 0)
            {
                Utility.Threading.ExecuteAction(new Action(() => loggingDataGridView.FirstDisplayedScrollingRowIndex = 0), this);
            }
        }

        /// <summary>
        /// Any Result value not listed here is shown as "Unknown".
        /// </summary>
        private string CommunicationResultToString(Result result)
        {
            switch (result)
            {
                case Result.Collision:
                    return RESULT_COLLISION;
                case Result.CommunicationLost:
                    return RESULT_COMMUNICATION_LOST;
                case Result.Failed:
                    return RESULT_FAILED;
                case Result.NoDataAvailable:
                    return RESULT_NO_DATA_AVAILABLE;
                case Result.Received:
                    return RESULT_RECEIVED;
                case Result.Sent:
                    return RESULT_SENT;
                case Result.Success:
                    return RESULT_SUCCESS;
                case Result.Timeout:
                    return RESULT_TIMEOUT;
                default:
                    return RESULT_UNKNOWN;
            }
        }

        /// <summary>
        /// Collision, CommunicationLost, Failed and Timeout map to Failed (red). NoDataAvailable
        /// maps to Warning (orange). Received, Sent and Success map to Success. Anything else maps
        /// to Unknown, which is left uncoloured.
        /// </summary>
        private LoggingItemStatus CommunicationResultToStatus(Result result)
        {
            switch (result)
            {
                case Result.Collision:
                    return LoggingItemStatus.Failed;
                case Result.CommunicationLost:
                    return LoggingItemStatus.Failed;
                case Result.Failed:
                    return LoggingItemStatus.Failed;
                case Result.NoDataAvailable:
                    return LoggingItemStatus.Warning;
                case Result.Received:
                    return LoggingItemStatus.Success;
                case Result.Sent:
                    return LoggingItemStatus.Success;
                case Result.Success:
                    return LoggingItemStatus.Success;
                case Result.Timeout:
                    return LoggingItemStatus.Failed;
                default:
                    return LoggingItemStatus.Unknown;
            }
        }

        /// <summary>
        /// The command ID is only the first byte of Cmd, so Cmd must hold at least one byte. The
        /// first table row whose "Cmd" value matches supplies the name and repeat count. If no row
        /// matches, the result is empty and the command is left out of the description.
        /// </summary>
        private string GetCommand(CommunicationMessage message)
        {
            int commandId = message.Cmd[0];
            foreach (DataRow row in _daliCommands.CommandsTable.Rows)
            {
                if (row.Field<int>("Cmd") == commandId)
                {
                    return GuiUtility.GetDisplayableNameDaliCommand(row.Field<string>("Name"), row.Field<int>("Repeat"));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// On nodes with virtual memory banks, DC is converted before it is shown. The ushort is
        /// then split with BitConverter.GetBytes. On a little-endian machine bytes[1] is the high
        /// byte, so bank 0x0203 with Addr 16 gives "2-3:16".
        /// </summary>
        private string GetMemoryBank(CommunicationMessage message)
        {
            ushort memoryBank = message.DC;
            if (message.Node.MemorybankType == MemorybankType.Virtual)
            {
                memoryBank = MemoryBankConverter.ConvertMemorybankNumber(message.DC, true, message.Node.SupportsSubMemoryBanks);
            }
            byte[] bytes = BitConverter.GetBytes(memoryBank);
            return string.Format("{0}-{1}:{2}", bytes[1], bytes[0], message.Addr);
        }

        /// <summary>
        /// The grid fills the panel and is read-only, with single full-row selection and no row
        /// headers. HideOnClose makes closing hide the panel rather than dispose it, and while it
        /// is hidden the IsHidden checks drop incoming messages.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logging));
            this.loggingDataGridView = new LordeMex.ZentevikDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.loggingDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // loggingDataGridView
            // 
            this.loggingDataGridView.AllowUserToAddRows = false;
            this.loggingDataGridView.AllowUserToDeleteRows = false;
            this.loggingDataGridView.AllowUserToResizeRows = false;
            this.loggingDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.loggingDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.loggingDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.loggingDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.loggingDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.loggingDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loggingDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.loggingDataGridView.Location = new System.Drawing.Point(0, 0);
            this.loggingDataGridView.MultiSelect = false;
            this.loggingDataGridView.Name = "loggingDataGridView";
            this.loggingDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.loggingDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.loggingDataGridView.RowHeadersVisible = false;
            this.loggingDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.loggingDataGridView.RowTemplate.Height = 24;
            this.loggingDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.loggingDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.loggingDataGridView.Size = new System.Drawing.Size(292, 273);
            this.loggingDataGridView.TabIndex = 0;
            this.loggingDataGridView.WidgetStatus = LordeMex.BorderStatus.FocusedControl;
            // 
            // Logging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.loggingDataGridView);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Logging";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.Text = "Logging";
            ((System.ComponentModel.ISupportInitialize)(this.loggingDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These values are stored in the hidden Status column. Only Warning and Failed change a
        /// row's colours.
        /// </summary>
        private enum LoggingItemStatus
        {
            Unknown = 0,
            Success = 1,
            Warning = 2,
            Failed = 3,
        }
    }
}
